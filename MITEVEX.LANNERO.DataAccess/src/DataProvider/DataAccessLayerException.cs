using System;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    /// <summary>
    /// Thrown when a reader call gets no result set back.
    /// </summary>
    public class DataAccessLayerException : Exception
    {
        public DataAccessLayerException(string message)
            : base(message)
        {
        }
    }
}
