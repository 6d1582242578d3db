/*
 * Holds one ingredient line of a mix job: the job it belongs to, the ingredient's sales number and
 * color name, actual and target weights, and costs in US, Canadian and EU terms. Every value is
 * set once by the constructor into a readonly field and exposed through a getter-only property, so
 * an instance never changes after it is built.
 */
namespace MITEVEX.LANNERO.Domain.Formula.Mix
{
    public class MixRecipe
    {
        private readonly int _mixJobID;
        private readonly string _mixIngredientSalesNumber;
        private readonly string _mixIngredientColorName;
        /// <summary>
        /// Actual and target weights are kept separately; any difference between them is left for
        /// callers to compute.
        /// </summary>
        private readonly decimal _actualWeight;
        private readonly decimal _targetWeight;
        /// <summary>
        /// The three costs are independent inputs; none is converted from another here.
        /// </summary>
        private readonly decimal _usCost;
        private readonly decimal _canadianCost;
        private readonly decimal _euCost;

        public MixRecipe(int mixJobID, string mixIngredientSalesNumber, string mixIngredientColorName, decimal actualWeight, decimal targetWeight, decimal usCost, decimal canadianCost, decimal euCost)
        {
            _mixJobID = mixJobID;
            _mixIngredientSalesNumber = mixIngredientSalesNumber;
            _mixIngredientColorName = mixIngredientColorName;
            _actualWeight = actualWeight;
            _targetWeight = targetWeight;
            _usCost = usCost;
            _canadianCost = canadianCost;
            _euCost = euCost;
        }

        public int MixJobID
        {
            get { return _mixJobID; }
        }

        public string MixIngredientSalesNumber
        {
            get { return _mixIngredientSalesNumber; }
        }

        public string MixIngredientColorName
        {
            get { return _mixIngredientColorName; }
        }

        public decimal ActualWeight
        {
            get { return _actualWeight; }
        }

        public decimal TargetWeight
        {
            get { return _targetWeight; }
        }

        public decimal USCost
        {
            get { return _usCost; }
        }

        public decimal CanadianCost
        {
            get { return _canadianCost; }
        }

        public decimal EuCost
        {
            get { return _euCost; }
        }
    }
}
