/*
 * Serializable record that ties a formula prefix to a brand ID and quality ID. The three values
 * are fixed at construction, and HasCustomAlternates is the only value a caller can change.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Formula
{
    [Serializable]
    public class FormulaPrefix
    {
        private readonly string _brandID;
        private readonly string _qualityID;
        private readonly string _formulaPrefix;
        /// <summary>
        /// The constructor does not set this, so it stays false until a caller assigns
        /// HasCustomAlternates.
        /// </summary>
        private bool _hasCustomAlternates;

        public FormulaPrefix(string brandID, string qualityID, string formulaPrefix)
        {
            _brandID = brandID;
            _formulaPrefix = formulaPrefix;
            _qualityID = qualityID;
        }

        public string BrandID
        {
            get { return _brandID; }
        }

        public string QualityID
        {
            get { return _qualityID; }
        }

        public string Prefix
        {
            get { return _formulaPrefix; }
        }

        public bool HasCustomAlternates
        {
            get { return _hasCustomAlternates; }
            set { _hasCustomAlternates = value; }
        }
    }
}
