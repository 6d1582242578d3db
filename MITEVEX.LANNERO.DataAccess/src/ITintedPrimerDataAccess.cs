/*
 * Declares tinted primer lookups, one applying a user's preferences and one scoped only by the
 * application.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface ITintedPrimerDataAccess
    {  
        List<TintedPrimer> GetTintedPrimers(Guid userId, int applicationID);
        List<TintedPrimer> GetTintedPrimersWithoutPreferences(int applicationID);
    }
}
