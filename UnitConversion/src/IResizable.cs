/*
 * An ingredient whose amount is rescaled in place; its density bridges volume and weight.
 */
namespace UnitConversion
{
    public interface IResizable
    {
        decimal Amount { get; set; }

        Unit UnitOfAmount { get; set; }

        decimal Density { get; set; }

        UnitOfDensity UnitOfDensity { get; set; }
        
    }
}
