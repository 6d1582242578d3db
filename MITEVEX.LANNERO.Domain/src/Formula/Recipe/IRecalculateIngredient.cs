namespace MITEVEX.LANNERO.Domain.Formula.Recipe
{
    /// <summary>
    /// Implementers hold both non-cumulative and cumulative recalculation results side by side;
    /// IsOverpourTypeCumulative selects which one applies.
    /// </summary>
    public interface IRecalculateIngredient
    {
        string TonerName { get; }
        decimal TonerGramWeight { get; set;}
        decimal TonerGramWeightCumulative { get; set; }

        /// <summary>
        /// Amount poured by the tinter.  The amount that will
        /// be used to recalculate.
        /// </summary>
        decimal Poured { get; set; }

        /// <summary>
        /// Amount recalculated by the caller, with the overpour option
        /// used.  Displays on the refresh screen.
        /// </summary>
        decimal Recalculated { get; set; }

        /// <summary>
        /// Amount recalculated by the caller, using the cumulative overpour
        /// option.  Displays on the refresh screen.
        /// </summary>
        decimal RecalculatedCumulative { get; set; }

        /// <summary>
        /// Display amount that translates the decimal recalculated into the appropriate UOM.
        /// </summary>
        string RecalculatedDisplay { get; }

        /// <summary>
        /// Display amount that translates the decimal recalculated cumulative into the appropriate UOM.
        /// </summary>
        string RecalculatedCumDisplay { get; set; }

        /// <summary>
        /// Display amount that translates the decimal recalculated non cumulative into the appropriate UOM.
        /// </summary>
        string RecalculatedNonCumDisplay { get; set; }

        /// <summary>
        /// Can be calculated as:
        /// tinter value = poured - recalculated
        /// Percent over under = tinter value / recalculated
        /// and then multiply by 100 and round it get it into the correct overunder format
        /// </summary>
        /// <returns></returns>
        decimal PercentOverUnder();
        /// <summary>
        /// Read-only, so it must be derived by the implementer rather than assigned.
        /// </summary>
        decimal GalGramWeight { get;}	// Same as TonerGramWeight, but adjusted for volume variance.
        bool IsOverpourTypeCumulative { get; set; }
    }
}
