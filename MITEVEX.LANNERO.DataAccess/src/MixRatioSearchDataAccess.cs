/*
 * Looks up the mix ratios for a product, brand and category search key, and sets a user's default
 * ratio. The search reads one row per ratio. A row with an empty first additive is taken as the
 * as-packaged ratio and returned only through an out parameter, while every other row becomes a
 * Ratio whose messages come from a separate query for that ratio. The default ratio id is also
 * returned through an out parameter.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    using System.Collections.Generic;
    using System.Data;

    using MITEVEX.LANNERO.DataAccess.DataProvider;
    using MITEVEX.LANNERO.Domain.Formula;
    using MITEVEX.LANNERO.Domain.Keys;

    using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
    using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

    /// <summary>
    /// _culture is held per instance, so each instance searches with the culture it was built with.
    /// </summary>
    public class MixRatioSearchDataAccess : IMixRatioSearchDataAccess
    {
        private readonly string _culture;

        public MixRatioSearchDataAccess(string culture)
        {
            _culture = culture;
        }

        /// <summary>
        /// Both out values stay empty strings when no row qualifies. A row with an empty additive_1
        /// and is_default of 1 supplies both out values and is left out of the list.
        /// </summary>
        public List<Ratio> GetMixRatioForAdditive(MixRatioSearchKey mixRatioSearchKey, int applicationID, out string asPackagedRatioID, out string isDefaultRatioID)
        {
            var mixRatioList = new List<Ratio>();
            var asPackagedRatioIDfirst = "";
            var isDefaultRatioIDfirst = "";

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Search.GetMixRatios);
            database.AddInParameter(storedProcCommand, "P_productID", DbType.String, mixRatioSearchKey.ProductId);
            database.AddInParameter(storedProcCommand, "P_brandID", DbType.String, mixRatioSearchKey.BrandId);
            database.AddInParameter(storedProcCommand, "P_categoryID", DbType.String, mixRatioSearchKey.CategoryId);
            database.AddInParameter(storedProcCommand, "P_userID", DbType.Guid, mixRatioSearchKey.UserId);
            database.AddInParameter(storedProcCommand, "P_applicationID", DbType.Int32, applicationID);

            using (IDataReader reader = database.ExecuteReader(storedProcCommand))
            {
                while (reader.Read())
                {
                    // is_default counts only when it converts to exactly 1; a NULL throws in
                    // Convert.ToInt32.
                    if (System.Convert.ToInt32(reader["is_default"]).Equals(1))
                    {
                        isDefaultRatioIDfirst = reader["ratio_id"].ToString();      //overwriting is ok; assumed only one is default anyway         
                    }

                    if (reader["additive_1"].ToString().Equals(string.Empty))
                    {
                        asPackagedRatioIDfirst = reader["ratio_id"].ToString();  //will always  be on the first row
                    }
                    else
                    {
                        // Each listed ratio costs one more stored-procedure call, made while this
                        // reader is still open.
                        var messageList = GetMixRatioMessages(reader["ratio_id"].ToString());
                        mixRatioList.Add(new Ratio(
                            reader["ratio_id"].ToString(),
                            reader["additive_1"].ToString(),
                            reader["additive_2"].ToString(),
                            reader["additive_3"].ToString(),
                            reader["mix_ratio"].ToString(),
                            messageList,
                            System.Convert.ToBoolean(reader["is_active"]),
                            System.Convert.ToInt32(reader["is_default"])
                            ));
                    }
                    
                }
            }
            // The out parameters are set only after the reader is closed; if reading throws, the
            // method ends with that exception.
            asPackagedRatioID = asPackagedRatioIDfirst;
            isDefaultRatioID = isDefaultRatioIDfirst;
            return mixRatioList;
        }

        public void UpdateMixRatioDefault(string ratioId, System.Guid userId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Settings.UpdateMixRatioDefault);
            // The ratio id is bound as a string with the user id, and the procedure runs once with
            // no result returned.
            database.AddInParameter(storedProcCommand, "p_ratioid", DbType.String, ratioId);
            database.AddInParameter(storedProcCommand, "p_userid", DbType.Guid, userId);

            database.ExecuteNonQuery(storedProcCommand);
        }

        /// <summary>
        /// Returns messages in reader order using the instance culture, with no dedup, unlike the
        /// "~~"-split path in the preference read.
        /// </summary>
        private List<string> GetMixRatioMessages(string ratioID)
        {
            var messageList = new List<string>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Search.GetMixRatioMessages);
            database.AddInParameter(storedProcCommand, "p_ratio_id", DbType.String, ratioID);
            database.AddInParameter(storedProcCommand, "p_culture", DbType.String, _culture);

            using (IDataReader reader = database.ExecuteReader(storedProcCommand))
            {
                while (reader.Read())
                {
                    // Each row's message is added as text, so a NULL message becomes an empty
                    // string entry.
                    messageList.Add(reader["message"].ToString());
                }
            }
            return messageList;
        }
    }
}
