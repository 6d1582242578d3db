namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// Data base Configuration for Oracle data provider
    /// </summary>
    public struct DataAccessConfiguration
    {
        /// <summary>
        /// Oracle Data provider settings 
        /// </summary>
        public struct OracleProvider
        {
            /// <summary>
            /// Name of the ref cursor output parameter the Oracle procedures return their rows
            /// through.
            /// </summary>
            public static readonly string REF_CURSOR_NAME = "cur_OUT";
        }

    }

}
