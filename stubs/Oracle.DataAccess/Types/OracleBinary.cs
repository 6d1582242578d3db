// Stand-in for Oracle.DataAccess.Types.OracleBinary (Oracle ODP.NET): a RAW value.
namespace Oracle.DataAccess.Types
{
    public struct OracleBinary
    {
        public OracleBinary(byte[] value)
        {
            Value = value;
        }

        public byte[] Value { get; }
    }
}
