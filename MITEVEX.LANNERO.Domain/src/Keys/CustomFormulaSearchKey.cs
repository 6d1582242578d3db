/*
 * Holds search text, a user-name filter, an optional user id filter and a flag asking for results
 * to be cached.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Keys
{
    public class CustomFormulaSearchKey
    {
        public string SearchText { get; set; }

        public string UserNameFilter { get; set; }

        public Guid? UserIdFilter { get; set; }

        public bool CacheResults { get; set; }

        public CustomFormulaSearchKey()
        {
        }
    }
}
