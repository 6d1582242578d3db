/*
 * Declares a header lookup by ratio id alone and a currency description lookup by code and user.
 */
using System;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IUndercoatClearcoatDetailsDataAccess
    {
        FormulaHeader GetUndercoatClearcoatHeader(int ratioId);
        String GetCurrencyDescription(string currencyCode, Guid userId);
    }
}
