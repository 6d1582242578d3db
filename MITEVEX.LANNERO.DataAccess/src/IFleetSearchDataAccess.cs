/*
 * Contract for fleet searches by fleet name, color code and color name, in two forms: one filtered
 * by a user's preferences, and one that takes no user.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Search;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IFleetSearchDataAccess
    {
        List<FleetSearchResult> GetFleetSearchResultsWithPrefs(string fleetName, string colorCode, string colorName, int applicationId, Guid userId);
        List<FleetSearchResult> GetFleetSearchResultsWithoutPrefs(string fleetName, string colorCode, string colorName, int applicationId);
    }
}
