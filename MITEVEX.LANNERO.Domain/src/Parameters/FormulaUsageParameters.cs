/*
 * Carries a UFN, formula number, alternate number and custom flag, each in a readonly field fixed
 * at construction and exposed by a get-only property.
 */
namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class FormulaUsageParameters
    {
        private readonly string _ufn;
        private readonly string _formulaNumber;
        private readonly string _alternateNumber;
        private readonly bool _isCustom;

        /// <summary>
        /// Stores the arguments exactly as given, with no null or format checks.
        /// </summary>
        public FormulaUsageParameters(string ufn, string formulaNumber, string alternateNumber, bool isCustom)
        {
            _ufn = ufn;
            _formulaNumber = formulaNumber;
            _alternateNumber = alternateNumber;
            _isCustom = isCustom;
        }

        public string Ufn
        {
            get { return _ufn; }
        }

        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        public bool IsCustom
        {
            get { return _isCustom; }
        }

    }
}
