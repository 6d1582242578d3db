namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// One ingredient line of a mix label. The weights are text as they are printed.
    /// </summary>
    public struct IngredientStruct
    {
        public string Name;
        public string ColorName;
        public string CumulativeWeight;
        public string NonCumulativeWeight;
        public decimal GramWeight;
    }
}
