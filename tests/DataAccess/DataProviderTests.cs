using System;
using System.Data;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Logging;
using Xunit;

namespace Backend.Tests.DataAccess
{
    public class DataProviderTests
    {
        [Fact]
        public void StartupConnectionCheckOpensTheDatabase()
        {
            ((IEntryPointDataAccess)new EntryPointDataAccess()).InitializeDatabaseConnection();
        }

        [Fact]
        public void ReaderCallWithoutResultSetIsAnError()
        {
            var db = DatabaseFactory.CreateDatabase();
            var command = db.GetStoredProcCommand("ACTIVATION.UpdateIsLoginAutomated");
            db.AddInParameter(command, "P_IS_LOGIN_AUTOMATED", DbType.Boolean, false);

            Assert.Throws<DataAccessLayerException>(() => db.ExecuteReader(command));
        }

        [Fact]
        public void OutputValuesAndMissingParametersFollowOracle()
        {
            var db = DatabaseFactory.CreateDatabase();
            var command = db.GetStoredProcCommand("COPYPREFERENCES.scale_preferences");
            db.AddInParameter(command, "p_to_user_id", DbType.Guid, Guid.NewGuid());
            db.AddOutParameter(command, "p_success", DbType.Int32, 3);
            db.AddOutParameter(command, "p_error", DbType.String, 500);

            db.ExecuteNonQuery(command);

            // p_from_user_id was left out and arrives as NULL; an empty set is copied.
            Assert.Equal(1, (int)db.GetParameterValue(command, "p_success"));
            Assert.Equal(DBNull.Value, db.GetParameterValue(command, "p_error"));
        }

        [Fact]
        public void DbLogHelperWritesTheErrorLog()
        {
            var message = Db.NewName("boom ");
            var helper = new DbLogHelper("LANNERO") { UserName = "tester", Url = "http://127.0.0.1/mix" };

            helper.LogException(new InvalidOperationException(message));

            Assert.Equal("System.InvalidOperationException|tester|http://127.0.0.1/mix",
                Db.Scalar("SELECT CONCAT_WS('|', exception_type, username, url) FROM error_log WHERE message = @p0 AND application_name = 'LANNERO'", message));
        }
    }
}
