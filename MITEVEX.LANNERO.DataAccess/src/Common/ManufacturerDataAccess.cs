/*
 * Reads manufacturers and their models from stored procedures that return one row per manufacturer
 * and model pair. Both GetManufacturers overloads walk the rows in order, start a new Manufacturer
 * whenever mfg_id changes, collect models through AddModel, and add the last group after the loop.
 * This grouping depends on rows arriving sorted by manufacturer; a manufacturer whose rows are not
 * adjacent appears more than once. GetModelsForManufacturer returns a flat list with no grouping.
 */
namespace MITEVEX.LANNERO.DataAccess.Common
{
    using MITEVEX.LANNERO.DataAccess.DataProvider;
    using MITEVEX.LANNERO.Domain.Formula.Usage;
    using System.Collections.Generic;
    using DbType = System.Data.DbType;

    /// <summary>
    /// Manufacturer data access class
    /// </summary>
    public class ManufacturerDataAccess : IManufacturerDataAccess
    {

        /// <summary>
        /// Get all available manufacturers
        /// </summary>
        /// <returns></returns>
        List<Manufacturer> IManufacturerDataAccess.GetManufacturers()
        {
            // modelList holds the models of the manufacturer currently being read; at each
            // boundary it is replaced with a new list rather than cleared, so the list already
            // handed to the completed Manufacturer is not touched again.
            List<Manufacturer> listOfManufacturer = new List<Manufacturer>();
            List<Model> modelList = new List<Model>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Search.GetManufacturers);
            // An empty currentCode marks that no row has been read yet; the first row then sets
            // the code and the name.
            string currentCode = "";
            string currentManufacturerName = "";

            using (IDataReader reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    if (currentCode.Equals(""))
                    {
                        currentCode = reader["mfg_id"].ToString();
                        currentManufacturerName = reader["mfg_name"].ToString();
                    }

                    // Rows with the current mfg_id add a model. For example, rows (F, m1), (F,
                    // m2), (G, m3) yield F with m1 and m2, then G with m3.
                    if (currentCode.Equals(reader["mfg_id"].ToString()))
                    {
                        AddModel(modelList, reader["model_id"].ToString(), reader["model_name"].ToString());
                    }
                    else
                    {
                        // A new mfg_id closes the current group and starts the next one with this
                        // row's model.
                        listOfManufacturer.Add(new Manufacturer(currentCode, currentManufacturerName, modelList));
                        currentCode = reader["mfg_id"].ToString();
                        currentManufacturerName = reader["mfg_name"].ToString();
                        modelList = new List<Model>();
                        AddModel(modelList, reader["model_id"].ToString(), reader["model_name"].ToString());
                    }
                }

                // The last group is never closed inside the loop, so it is added here; with no
                // rows at all, nothing is added and an empty list is returned.
                if (modelList.Count > 0)
                {
                    listOfManufacturer.Add(new Manufacturer(currentCode, currentManufacturerName, modelList));
                }
            }

            return listOfManufacturer;
        }

        /// <summary>
        /// Get all available manufacturers
        /// </summary>
        /// <returns></returns>
        public List<Manufacturer> GetManufacturers(string beginningYear, string endingYear, int appId)
        {
            List<Manufacturer> listOfManufacturer = new List<Manufacturer>();
            List<Model> modelList = new List<Model>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Search.GetManufacturersForModelYears);
            string currentCode = string.Empty;
            string currentManufacturerName = string.Empty;

            // Null or empty year bounds are sent as DBNull rather than as an empty string, through
            // ToNullSafeString.
            database.AddInParameter(command, "p_beg_yr", DbType.String, DbConvert.ToNullSafeString(beginningYear));
            database.AddInParameter(command, "p_end_yr", DbType.String, DbConvert.ToNullSafeString(endingYear));
            database.AddInParameter(command, "p_app_id", DbType.Int32, appId);
            // Uses the same grouping as the parameterless overload, applied to the rows the
            // procedure returns for the given years and application.
            using (IDataReader reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    if (currentCode.Equals(""))
                    {
                        currentCode = reader["mfg_id"].ToString();
                        currentManufacturerName = reader["mfg_name"].ToString();
                    }

                    if (currentCode.Equals(reader["mfg_id"].ToString()))
                    {
                        AddModel(modelList, reader["model_id"].ToString(), reader["model_name"].ToString());
                    }
                    else
                    {
                        listOfManufacturer.Add(new Manufacturer(currentCode, currentManufacturerName, modelList));
                        currentCode = reader["mfg_id"].ToString();
                        currentManufacturerName = reader["mfg_name"].ToString();
                        modelList = new List<Model>();
                        AddModel(modelList, reader["model_id"].ToString(), reader["model_name"].ToString());
                    }
                }

                if (modelList.Count > 0)
                {
                    listOfManufacturer.Add(new Manufacturer(currentCode, currentManufacturerName, modelList));
                }
            }

            return listOfManufacturer;
        }

        /// <summary>
        /// Get Models For Manufacturer
        /// </summary>
        /// <param name="divisionCode">The division code</param>
        /// <returns></returns>
        public List<Model> GetModelsForManufacturer(int divisionCode)
        {
            // Builds one Model per row from the mfg_id and mfg_name columns, with no grouping or
            // filtering.
            List<Model> listOfModels = new List<Model>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Search.GetModelsForManufacturer);
            database.AddInParameter(command, "p_div_cd", DbType.Int32, divisionCode);

            using (IDataReader reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    listOfModels.Add(new Model(reader["mfg_id"].ToString(), reader["mfg_name"].ToString()));
                }
            }

            return listOfModels;
        }

        /// <summary>
        /// Adds mode to modelList
        /// </summary>
        /// <param name="modelList">The model list</param>
        /// <param name="modelID">The model id</param>
        /// <param name="modelName">The model name</param>
        private static void AddModel(List<Model> modelList, string modelID, string modelName)
        {
            // Shared by both grouping loops, so every row's model is built the same way.
            modelList.Add(new Model(modelID, modelName));
        }
    }
}
