using System;

namespace MITEVEX.LANNERO.Common.Configuration
{
    /// <summary>
    /// A unit of measure as configured. Recipes and mixes only carry it (no members are read), and
    /// it is serializable because FormulaRecipe.Clone deep-copies through serialization.
    /// </summary>
    [Serializable]
    public class UnitData
    {
    }
}
