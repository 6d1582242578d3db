/*
 * CompetitorSearchResults is a settable row of competitor search data: supplier code, competitor
 * name and number, color name, years active and a custom flag. Equality is based on the competitor
 * name.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Search
{
    public class CompetitorSearchResults : IComparable<CompetitorSearchResults>, IEquatable<CompetitorSearchResults>
    {
        #region public properties

        public string SupplierCode { get; set; }
        public string CompetitorName { get; set; }
        public string CompetitorNumber { get; set; }
        public string ColorName { get; set; }
        public string YearsActive { get; set; }
        public bool IsCustom { get; set; }
        #endregion public properties

        #region public methods

        public int CompareTo(CompetitorSearchResults other)
        {
            if (!Equals(other)) return -1;
            return 0;
        }

        /// <summary>
        /// Only CompetitorName is compared, so rows with the same name but different numbers or
        /// colors count as equal.
        /// </summary>
        public bool Equals(CompetitorSearchResults other)
        {
            return CompetitorName == other.CompetitorName;
        }

        #endregion public methods
    }
}
