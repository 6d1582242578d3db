/*
 * Holds one alternate of a formula: its number, description, custom flag and tint list, all set
 * once by the constructor and exposed without setters. The Tints getter returns the very list
 * passed in, so adding or removing tints through it changes what every holder of this object sees.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula
{
    public class FormulaAlternateTints
    {
        private string _alternateNumber;
        private string _alternateDescription;
        private bool _isCustom;
        List<FormulaTint> _tints;

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        public string AlternateDescription
        {
            get { return _alternateDescription; }
        }

        public bool IsCustom
        {
            get { return _isCustom; }
        }

        public List<FormulaTint> Tints
        {
            get { return _tints; }
        }


        public FormulaAlternateTints(string alternateNumber, string alternateDescription, bool isCustom, List<FormulaTint> tints)
        {
            _alternateNumber = alternateNumber;
            _alternateDescription = alternateDescription;
            _isCustom = isCustom;
            _tints = tints;
        }
    }
}
