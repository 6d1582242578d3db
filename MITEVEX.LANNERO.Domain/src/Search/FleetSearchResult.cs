/*
 * FleetSearchResult holds a fleet's name and code for a result list; the code is fixed at
 * construction, while the name can be changed.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Search
{
    [Serializable]
    public class FleetSearchResult
    {
        #region private members

        private string _fleetName;
        private readonly string _fleetCode;
        
        #endregion private members

        #region constructor
        public FleetSearchResult(string fleetName, string fleetCode)
        {
            _fleetName = fleetName;
            _fleetCode = fleetCode;
        }
        #endregion constructor

        #region public properties
        public string FleetName
        {
            get { return _fleetName; }
            set { _fleetName = value; }
        }

        public string FleetCode
        {
            get { return _fleetCode; }
        }

        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns it.
        /// </summary>
        public string FleetHyperlink
        {
            get; set;
        }

        #endregion public properties
    }
}
