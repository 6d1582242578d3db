/*
 * Lets callers such as ColorSpaceHelper.DeltaE choose the formula that compares two Lab colors.
 */
namespace MITEVEX.Color.Common
{
    public interface IDeltaECalculationStrategy
    {
        double Calculate(MITEVEX.Color.Common.Model.CIELab lab1, MITEVEX.Color.Common.Model.CIELab lab2);
    }
}
