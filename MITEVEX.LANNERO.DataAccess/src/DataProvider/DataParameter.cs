/*
 * Holds a DbParameter's settings as plain auto-properties and does no conversion or checking. The
 * data provider reads these values when it builds its own parameters.
 */
using System.Data;
using System.Data.Common;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    /// <summary>
    /// Provider-neutral parameter; the value may be null, DBNull or a CLR type other than the DbType,
    /// and the data provider converts it.
    /// </summary>
    public class DataParameter : DbParameter
    {
        /// <summary>
        /// For input parameters; Size stays 0.
        /// </summary>
        public DataParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
        {
            ParameterName = parameterName;
            DbType = dbType;
            Value = value;
            Direction = direction;
        }

        /// <summary>
        /// For output parameters; Value stays null until FetchOutputParameters copies the returned
        /// value in.
        /// </summary>
        public DataParameter(string parameterName, DbType dbType, ParameterDirection direction, int size)
        {
            ParameterName = parameterName;
            DbType = dbType;
            Direction = direction;
            Size = size;
        }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }

        /// <summary>
        /// Resets to String, which OracleDataProvider maps to Varchar2.
        /// </summary>
        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }
}
