/*
 * FormulaSearchResult describes one formula match: its number, an older number, the color name, a
 * list of formula prefixes and whether a custom alternate exists. The formula number and the
 * custom flag are settable; the other values are readonly and fixed by the constructor.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.Domain.Search
{
    [Serializable]
    public class FormulaSearchResult
    {
        #region private members
        private readonly string _colorName;
        private readonly List<FormulaPrefix> _formulaPrefixList;
        private readonly string _oldFormulaNumber;
        #endregion private members

        #region constructor
        /// <summary>
        /// The first argument is the current formula number and the second the old one. Both are
        /// strings, so a swap still compiles. The prefix list is kept by reference.
        /// </summary>
        public FormulaSearchResult(string formulaNumber, string oldformulaNumber, string colorName, List<FormulaPrefix> formulaPrefixList, bool customAlternateAvailable)
        {
            FormulaNumber = formulaNumber;
            _colorName = colorName;
            _oldFormulaNumber = oldformulaNumber;
            _formulaPrefixList = formulaPrefixList;
            CustomAlternateAvailable = customAlternateAvailable;
        }
        #endregion constructor
        
        #region public properties
        public string FormulaNumber { get; set; }

        public string OldFormulaNumber
        {
            get { return _oldFormulaNumber; }
        }

        public string ColorName
        {
            get { return _colorName; }
        }

        public List<FormulaPrefix> FormulaPrefixList
        {
            get { return _formulaPrefixList; }
        }
        
        public bool CustomAlternateAvailable { get; set; }

        #endregion public properties
    }
}
