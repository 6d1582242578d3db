// Stand-in for Oracle.DataAccess.Client.OracleConnection (Oracle ODP.NET). It hands on to a
// MySqlConnector connection to MariaDB, which stands in for the Oracle database.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        // Oracle has no GUID or boolean column types: RAW(16) comes back as byte[], NUMBER(1) as a number.
        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set
            {
                Inner.ConnectionString = new MySqlConnectionStringBuilder(value)
                {
                    GuidFormat = MySqlGuidFormat.None, TreatTinyAsBoolean = false, IgnoreCommandTransaction = true
                }.ConnectionString;
            }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        public override void Open()
        {
            Inner.Open();
            // Oracle allows a space between a function name and its parenthesis ("COUNT (*)").
            using (var command = new MySqlCommand("SET SESSION sql_mode = CONCAT(@@sql_mode, ',IGNORE_SPACE')", Inner))
            {
                command.ExecuteNonQuery();
            }
        }

        public override void Close() => Inner.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => new OracleCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
