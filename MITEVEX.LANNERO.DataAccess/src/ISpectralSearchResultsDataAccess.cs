/*
 * Declares lookups for a spectral match: a measurement's target LAB values, destination LAB values
 * per quality, alternates for a ufn, and names for measurements and qualities.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula;
using MITEVEX.LANNERO.Domain.Search;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface ISpectralSearchResultsDataAccess
    {
        /// <summary>
        /// Destination values need a qualityCode and an application, while target values need only
        /// the measurement.
        /// </summary>
        List<SpectralSearchResults> GetDestinationLABValues(int measurementID, string qualityCode, int applicationId);
        List<SpectralData> GetTargetLABValues(int measurementID);
        SpectralAlternate GetSpectralAlternates(string ufn, string qualityCode, int applicationID);
        string GetSpectralName(int measurementID);
        string GetQualityName(string qualityCode, int applicationID);
    }
}
