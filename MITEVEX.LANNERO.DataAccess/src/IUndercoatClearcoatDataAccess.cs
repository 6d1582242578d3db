/*
 * Declares undercoat/clearcoat lookups, one using a user's preferences through userId and one
 * without them.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IUndercoatClearcoatDataAccess
    {
        List<UndercoatClearcoat> GetUndercoatClearcoats(Guid userId, int applicationID);
        List<UndercoatClearcoat> GetUndercoatClearcoatsWithoutPreferences(int applicationID);
    }
}
