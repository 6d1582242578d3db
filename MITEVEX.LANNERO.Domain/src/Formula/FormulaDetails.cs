/*
 * Bundles everything loaded about one formula into a single object: header, message strings,
 * custom and standard usage lists, two alternate lists, recipe and ratio. The constructor stores
 * the given references as they are, and each property returns that same instance. The object never
 * changes which lists it points to, but callers can still change what those lists contain.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.Domain.Formula
{
    public class FormulaDetails
    {
        private readonly FormulaHeader _formulaHeader;
        private readonly List<string> _messages;
        private readonly List<CustomFormulaUsage> _customFormulaUsage;
        private readonly List<StandardFormulaUsage> _standardFormulaUsage;
        private readonly List<FormulaAlternate> _formulaAlternate;
        private readonly List<FormulaAlternate> _customFormulaAlternates;
        private readonly FormulaRecipe _formulaRecipe;
        private readonly Ratio _ratio;

        /// <summary>
        /// No argument is checked, so a null passed in comes back as null from its property. The
        /// two List&lt;FormulaAlternate&gt; parameters share a type, so swapping formulaAlternate
        /// and customFormulaAlternates still compiles; keep them in this order.
        /// </summary>
        public FormulaDetails(FormulaHeader formulaHeader, List<string> messages, List<CustomFormulaUsage> customFormulaUsage, List<StandardFormulaUsage> standardFormulaUsage, List<FormulaAlternate> formulaAlternate, List<FormulaAlternate> customFormulaAlternates, FormulaRecipe formulaRecipe, Ratio ratio)
        {
            _formulaHeader = formulaHeader;
            _messages = messages;
            _customFormulaUsage = customFormulaUsage;
            _standardFormulaUsage = standardFormulaUsage;
            _formulaAlternate = formulaAlternate;
            _customFormulaAlternates = customFormulaAlternates;
            _formulaRecipe = formulaRecipe;
            _ratio = ratio;
        }

        public FormulaHeader FormulaHeader
        {
            get { return _formulaHeader; }
        }

        public List<string> Messages
        {
            get { return _messages; }
        }

        public List<CustomFormulaUsage> CustomFormulaUsage
        {
            get { return _customFormulaUsage; }
        }

        public List<StandardFormulaUsage> StandardFormulaUsage
        {
            get { return _standardFormulaUsage; }
        }

        public List<FormulaAlternate> FormulaAlternate
        {
            get { return _formulaAlternate; }
        }

        public List<FormulaAlternate> CustomFormulaAlternates
        {
            get { return _customFormulaAlternates; }
        }

        public FormulaRecipe FormulaRecipe
        {
            get { return _formulaRecipe; }
        }

        public Ratio Ratio
        {
            get { return _ratio; }
        }
    }
}
