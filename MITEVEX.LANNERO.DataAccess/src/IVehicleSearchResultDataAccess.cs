/*
 * Declares vehicle search result queries built from a VehicleSearchParameter, one applying a
 * user's preferences and one scoped only by the application.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Search;
using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IVehicleSearchResultDataAccess
    {
        List<VehicleSearchResults> GetVehicleSearchResultsUsingPreferences(VehicleSearchParameter vehicleSearchParameters, Guid userId, int applicationId);
        List<VehicleSearchResults> GetVehicleSearchResultsWithoutPreferences(VehicleSearchParameter vehicleSearchParameters, int applicationId);
    }
}
