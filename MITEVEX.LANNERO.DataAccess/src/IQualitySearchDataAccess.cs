/*
 * Declares quality search lookups: resolving names for fleet and supplier codes, and querying
 * results with or without user preferences.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Search;
using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IQualitySearchDataAccess
    {
        String GetFleetName(String fleetCode);
        string GetSupplierName(string supplierCode);
        List<QualitySearchResult> GetQualitySearchResultsWithoutPrefs(QualitySearchParameter parameters, int applicationId);
        /// <summary>
        /// Needs a userId for preferences, and the flag selects whether all custom formulas are
        /// searched.
        /// </summary>
        List<QualitySearchResult> GetQualitySearchResults(QualitySearchParameter parameters, Guid userId,
            int applicationId, bool searchAllCustomFormulas);
    }
}
