/*
 * Wraps three stored procedures behind IActivationDataAccess. Two of them write: one sends an
 * admin password for a user id and one sends a license key. The third reads one row and builds
 * ApplicationSettings from it. Each call gets its own database from DatabaseFactory, builds a
 * command, binds parameters by name and executes it, so calls share no state.
 */
using System;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Application;
using System.Data;
using MITEVEX.LANNERO.Providers;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// The members are explicit interface implementations, so they can only be called through an
    /// IActivationDataAccess reference, never on an ActivationDataAccess variable.
    /// </summary>
    public class ActivationDataAccess : IActivationDataAccess
    {

        void IActivationDataAccess.ResetAdminPassword(Guid userId, string password)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Activation.ResetAdminPassword);

            database.AddInParameter(dbCommand, "p_userId", DbType.Guid, userId);
            database.AddInParameter(dbCommand, "P_PASSWORD", DbType.String, password);

            database.ExecuteNonQuery(dbCommand);
        }

        void IActivationDataAccess.UpdateLicenseKey(string licenseKey)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Activation.UpdateLicenseKey);

            database.AddInParameter(dbCommand, "P_LICENSE_KEY", DbType.String, licenseKey);

            database.ExecuteNonQuery(dbCommand); 
        }

        ApplicationSettings IActivationDataAccess.GetApplicationSettings()
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Activation.GetApplicationSettings);

            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                // The loop body returns on the first row, so it runs at most once and any further
                // rows are ignored; Convert.ToBoolean turns a numeric is_login_automated into true
                // when it is nonzero.
                while ( dataReader.Read() )
                {
                    return new ApplicationSettings(dataReader["license_key"].ToString(), 
                        Convert.ToBoolean(dataReader["is_login_automated"]),
                        dataReader["serial_port"].ToString());
                }
            }
            // Reached only when the reader yields no row, so an empty settings result surfaces as
            // this exception rather than as a null return.
            throw new NullReferenceException("Could not load application settings");
        }

        
    }
}
