/*
 * Declares per-user spectral measurement operations: listing, changing a spectral ID, deleting,
 * requesting a color-eye transaction, counting transactions and listing qualities.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain;
using MITEVEX.LANNERO.Domain.Search;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface ISpectralSearchDataAccess
    {
        List<SpectralResults> GetSpectralData(Guid userId);
        List<IDNamePair> GetQualityList(Guid userID, int applicationID);
        void DeleteSpectralItem(int measurementID);
        int UpdateSpectralID(int measurementID, string newSpectralID);
        void CreateColorEyeRequest(Guid userID, Guid transactionID);
        int GetNumberOfTransactions(Guid userId);
    }
}
