/*
 * Checks that ExecuteReader on a stored procedure that returns no result set throws
 * DataAccessLayerException rather than giving back an empty reader.
 */
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using Xunit;

namespace Backend.Tests.DataAccess
{
    public class DataProviderTests
    {
        [Fact]
        public void ReaderCallWithoutResultSetIsAnError()
        {
            var db = DatabaseFactory.CreateDatabase();
            var command = db.GetStoredProcCommand("ACTIVATION.UpdateIsLoginAutomated");
            db.AddInParameter(command, "P_IS_LOGIN_AUTOMATED", DbType.Boolean, false);

            Assert.Throws<DataAccessLayerException>(() => db.ExecuteReader(command));
        }
    }
}
