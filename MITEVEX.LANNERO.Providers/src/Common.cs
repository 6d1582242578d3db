/*
 * Resolves a named connection string from the web application's connectionStrings configuration,
 * throwing instead of returning null. GetConnectionString fetches the section first and then the
 * named entry, and each step throws ConfigurationErrorsException when its piece is missing.
 */
using System.Configuration;
using System.Web.Configuration;

namespace MITEVEX.LANNERO.Providers
{
    public class Common
    {
        /// <summary>
        /// Called by the role provider's Initialize with the configured connectionStringName. The
        /// result is never a null settings object because both helpers throw first.
        /// </summary>
        public static string GetConnectionString(string connectionStringName)
        {
            ConnectionStringSettings settings = GetConnectionStringSettings(GetConnectionStringsSection(), connectionStringName);

            return settings.ConnectionString;
        }

        private static ConnectionStringSettings GetConnectionStringSettings(ConnectionStringsSection section, string connectionStringName)
        {
            ConnectionStringSettings connectionString = section.ConnectionStrings[connectionStringName];

            if (connectionString == null)
            {
                throw new ConfigurationErrorsException(string.Format("Invalid connection string name. \"{0}\" could not be found in the ConnectionStringsSection of the associated web.config.", connectionStringName));
            }
            return connectionString;
        }

        private static ConnectionStringsSection GetConnectionStringsSection()
        {
            // The as-cast turns a missing section, or one of another type, into null, which the
            // check below reports.
            ConnectionStringsSection connectionStringsSection = WebConfigurationManager.GetSection("connectionStrings") as ConnectionStringsSection;

            if (connectionStringsSection == null)
            {
                throw new ConfigurationErrorsException("A ConnectionStringsSection does not exist in the associated web.config.");
            }
            return connectionStringsSection;
        }
    }
}
