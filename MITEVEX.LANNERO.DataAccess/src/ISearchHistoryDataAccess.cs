/*
 * Declares search history operations per user and application, optionally over shared history,
 * plus writing a search log entry.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Parameters;
using MITEVEX.LANNERO.Domain.Search;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface ISearchHistoryDataAccess
    {
        List<SearchHistoryResults> GetSearchHistoryResults(Guid userId, int applicationId, bool searchSharedHistory);
        List<SearchHistoryParameters> GetRecentSearchHistoryResults(Guid userId, int applicationId, bool searchSharedHistory);
        void ClearSearchHistory(Guid userId, int applicationId);
        /// <summary>
        /// Deletes a single entry by its formulaHistoryUserId, with no user or application scope.
        /// </summary>
        void DeleteSearchHistoryItem(int formulaHistoryUserId);
        /// <summary>
        /// ratioId is the only nullable value here, and useSharedHistory selects which history the
        /// item belongs to.
        /// </summary>
        void UpdateSearchHistoryItem(string salesNumber, string ufn, string brandId, string qualityId, string alternateNumber, string colorCode, string colorName, int? ratioId, string divisionCode, string modelCode, string vehicleYear, string vehiclePartId, Guid userId, string ipAddress, bool useSharedHistory);
        /// <summary>
        /// Vehicle make, part, model, showModels and userId are nullable so a log entry can omit
        /// them, while resultCount is always required.
        /// </summary>
        void LogSearch(string searchType, int? vehicleMake, string vehicleYear, string vehicleColorName, string vehicleColorCode, string paintCompany, string formulaNumber, string fleetName, int resultCount, string ipAddress, int? vehiclePart, bool? showModels, int? vehicleModel, string fleetCode, Guid? userId);
    }
}
