using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.Formula.Recipe
{
    public interface IRecalculateRecipe
    {
        string Ufn { get; set; }
        string SalesNumber { get; set; }
        string AlternateNumber { get; set; }
        string BrandId { get; set; }
        string RatioId { get; set; }
        /// <summary>
        /// The recalculation count should be read together with OverpourType, since both are set by
        /// the caller.
        /// </summary>
        RecalulateType OverpourType { get; set; }

        /// <summary>
        /// The number of times the formula has been recalculated
        /// </summary>
        int RecalculatedCount { get; set; }

        /// <summary>
        /// Index into the ingredient list identifying which toner was poured.
        /// </summary>
        int PouredIngredientIndex { get; set; }

    }
}
