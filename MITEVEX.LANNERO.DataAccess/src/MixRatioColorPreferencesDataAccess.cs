/*
 * Reads a user's mix ratio preferences as a brand, product and ratio tree, and adds, deletes or
 * updates them through stored procedures. The read expects rows grouped by brand and then by
 * product, and uses the previous... fields to remember the group being built. AddMixRatioProduct
 * and AddMixRatioPreference close a group using those fields, so they must run before
 * SetPreviousValues moves the fields on to the new row. Because the fields live on the instance,
 * an instance should run one read at a time. The write methods split long comma-separated ratio
 * lists with BuildPreferenceListSubsets and make one stored-procedure call per chunk.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    using MITEVEX.LANNERO.DataAccess.DataProvider;
    using MITEVEX.LANNERO.Domain;
    using MITEVEX.LANNERO.Domain.Admin;
    using MITEVEX.LANNERO.Domain.Formula;
    using MITEVEX.LANNERO.Domain.Formula.Mix;
    using MITEVEX.LANNERO.Domain.Keys;
    using MITEVEX.LANNERO.Domain.Preferences;

    using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
    using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

    public class MixRatioColorPreferencesDataAccess: IMixRatioColorPreferencesDataAccess
    {
        /// <summary>
        /// Culture sent to the read procedure as p_culture; it is fixed for the life of the
        /// instance.
        /// </summary>
        private readonly string _culture;
        /// <summary>
        /// Brand and product of the group being built; an empty brand id means no row has been read
        /// yet.
        /// </summary>
        private string previousBrandID = "";
        private string previousBrandName = "";        
        private string previousProductID = "";
        private string previousProductName = "";        

        public MixRatioColorPreferencesDataAccess(string culture)
        {
            _culture = culture; 
        }
         


        List<MixRatioColorPreferences> IMixRatioColorPreferencesDataAccess.GetMixRatioColorPreferences(Guid userId, int applicationID)
        {
            var mixRatioColorPreferences = new List<MixRatioColorPreferences>();
            var mixRatioProductList = new List<MixRatioProduct>();
            var mixRatioList = new List<Ratio>();
            var messageList = new List<String>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Settings.GetColorMixRatioPreferences);
            database.AddInParameter(storedProcCommand, "P_userID", DbType.Guid, userId);
            database.AddInParameter(storedProcCommand, "P_applicationID", DbType.Int32, applicationID);
            database.AddInParameter(storedProcCommand, "p_culture", DbType.String, _culture);

            // Reset because the fields keep their values from an earlier call; without this, the
            // first row would be compared with the last group of the previous read.
            previousBrandID = "";
            using (IDataReader reader = database.ExecuteReader(storedProcCommand))
            {
                while (reader.Read())
                {
                    // First row only: the current group is seeded from it so the branches below
                    // treat it as the same brand and product.
                    if (previousBrandID.Equals(""))
                    {
                        SetPreviousValues(reader["brand_id"].ToString(), reader["brand_name"].ToString(),reader["product_id"].ToString(), reader["product_name"].ToString()); 
                    }
                    
                    // Rows (B1,P1,R1), (B1,P1,R2), (B1,P2,R3), (B2,P4,R5) give B1 with P1[R1, R2]
                    // and P2[R3], then B2 with P4[R5]. The same product adds a ratio, a new
                    // product closes the product, and a new brand closes both the product and the
                    // brand.
                    if (previousBrandID.Equals(reader["brand_id"].ToString()))
                    {
                        if (previousProductID.Equals(reader["product_id"].ToString()))
                        {
                            AddMixRatio(reader, messageList, mixRatioList);
                        }
                        else
                        {
                            // The finished product is closed first, while the previous values
                            // still name it. A fresh ratio list follows because the closed product
                            // keeps a reference to the old list, and reusing it would also put
                            // this row's ratio into that product.
                            AddMixRatioProduct(mixRatioProductList, mixRatioList);
                            mixRatioList = new List<Ratio>();
                            AddMixRatio(reader, messageList, mixRatioList);
                            SetPreviousValues(reader["brand_id"].ToString(), reader["brand_name"].ToString(), reader["product_id"].ToString(), reader["product_name"].ToString());
                        }
                    }
                    else
                    {
                        // Brand change: the open product and then the brand are closed, and new
                        // product and ratio lists are started for the same reference reason.
                        AddMixRatioProduct(mixRatioProductList, mixRatioList);
                        AddMixRatioPreference(mixRatioProductList, mixRatioColorPreferences);
                        mixRatioProductList = new List<MixRatioProduct>();
                        mixRatioList = new List<Ratio>();
                        AddMixRatio(reader, messageList, mixRatioList);
                        SetPreviousValues(reader["brand_id"].ToString(), reader["brand_name"].ToString(), reader["product_id"].ToString(), reader["product_name"].ToString());
                    }
                }
                // Closes the last open group; this is skipped when no rows came back, so an empty
                // result gives an empty list.
                if (previousBrandID != "")
                {
                    AddMixRatioProduct(mixRatioProductList, mixRatioList);
                    AddMixRatioPreference(mixRatioProductList, mixRatioColorPreferences);
                }
            }
            return mixRatioColorPreferences;
        }

        /// <summary>
        /// Messages come from the reason column, split on "~~" with empty pieces dropped and
        /// repeats removed in first-seen order; for example, "a~~b~~~~a" gives [a, b]. Assigning to
        /// messageList replaces the argument with a new list, so the caller's list is never filled.
        /// A row whose ratio_id is already in the current product's list adds nothing.
        /// </summary>
        private void AddMixRatio(IDataReader reader, List<string> messageList, List<Ratio> mixRatioList)
        {
            messageList =
                           new List<string>();
            string[] lines = reader["reason"].ToString().Split(new[] { "~~" }, StringSplitOptions.RemoveEmptyEntries);
            messageList.AddRange(lines);
            messageList = RemoveDuplicates(messageList);

            foreach (Ratio m in mixRatioList)
            {
                if (m.RatioID == reader["ratio_id"].ToString())
                {
                    return; 
                }
            }
            // Convert.ToBoolean and Convert.ToInt32 throw on a NULL is_active or is_default
            // instead of using a default.
            mixRatioList.Add(new Ratio(
                reader["ratio_id"].ToString(),
                reader["additive_1"].ToString(),
                reader["additive_2"].ToString(),
                reader["additive_3"].ToString(),
                reader["mix_ratio"].ToString(),
                messageList,
                Convert.ToBoolean(reader["is_active"]),
                Convert.ToInt32(reader["is_default"])                
                ));
        }

        /// <summary>
        /// Keeps the first occurrence of each string in input order; the dictionary serves only as
        /// a seen-set, and its default comparer is ordinal and case-sensitive, so "A" and "a" both
        /// stay.
        /// </summary>
        private static List<string> RemoveDuplicates(List<string> inputList)
        {
            Dictionary<string, int> alreadyAddedDictionary = new Dictionary<string, int>();
            List<string> copiedList = new List<string>();

            foreach (string currentItem in inputList)
            {
                if (!alreadyAddedDictionary.ContainsKey(currentItem))
                {
                    alreadyAddedDictionary.Add(currentItem, 0);
                    copiedList.Add(currentItem);
                }
            }
            return copiedList;
        }

        /// <summary>
        /// The product list is handed over by reference, which is why the caller starts a new list
        /// after each brand is closed.
        /// </summary>
        private void AddMixRatioPreference(List<MixRatioProduct> mixRatioProductList, List<MixRatioColorPreferences> mixRatioColorPreferences)
        {
            mixRatioColorPreferences.Add(new MixRatioColorPreferences(
                previousBrandID,
                previousBrandName,
                mixRatioProductList)); 
        }

        /// <summary>
        /// The ratio list is labelled with previousProductID and previousProductName, the product
        /// it was built for.
        /// </summary>
        private void AddMixRatioProduct(List<MixRatioProduct> mixRatioProductList, List<Ratio> mixRatioList)
        {
             mixRatioProductList.Add(new MixRatioProduct(
               previousProductID,
               previousProductName,
                mixRatioList)); 
             
        }

        private void SetPreviousValues(string _previousBrandID, string _previousBrandName, string _previousProductID, string _previousProductName)
        {
            previousBrandID = _previousBrandID;
            previousBrandName = _previousBrandName;
            previousProductID = _previousProductID;
            previousProductName = _previousProductName;
        }
        
        
        /// <summary>
        /// Only the ratio list chunk and the user id are bound, with no application id as
        /// AddMixRatioPreferences sends; each chunk runs as a separate call, in order.
        /// </summary>
        void IMixRatioColorPreferencesDataAccess.DeleteMixRatioPreferences(string preferenceList, Guid userId)
        {
            int result = 0;

            ArrayList preferenceListSubsets = BuildPreferenceListSubsets(preferenceList);

            foreach (string subset in preferenceListSubsets)
            {
                IDatabase database = DatabaseFactory.CreateDatabase();
                IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Settings.DeleteMixRatioPreferences);
                database.AddInParameter(storedProcCommand, "p_ratio_list", DbType.AnsiString, subset);
                database.AddInParameter(storedProcCommand, "p_userid", DbType.Guid, userId);

                result = result + database.ExecuteNonQuery(storedProcCommand);

            }
        }

        void IMixRatioColorPreferencesDataAccess.AddMixRatioPreferences(string preferenceList, Guid userId, int applicationID)
        {
            int result = 0;

            ArrayList preferenceListSubsets = BuildPreferenceListSubsets(preferenceList);

            foreach (string subset in preferenceListSubsets)
            {
                IDatabase database = DatabaseFactory.CreateDatabase();
                IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Settings.AddMixRatioPreferences);
                database.AddInParameter(storedProcCommand, "p_ratio_list", DbType.AnsiString, subset);
                database.AddInParameter(storedProcCommand, "p_userid", DbType.Guid, userId);
                database.AddInParameter(storedProcCommand, "p_applicationid", DbType.Int32, applicationID);

                result = result + database.ExecuteNonQuery(storedProcCommand);
            }
        }

        /// <summary>
        /// The same isDefault value is bound for every chunk, so every listed ratio is sent with
        /// it.
        /// </summary>
        void IMixRatioColorPreferencesDataAccess.UpdateMixRatioPreferences(string preferenceList, Guid userId, int isDefault)
        {
             int result = 0;

            ArrayList preferenceListSubsets = BuildPreferenceListSubsets(preferenceList);

            foreach (string subset in preferenceListSubsets)
            {
                IDatabase database = DatabaseFactory.CreateDatabase();
                IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Settings.UpdateMixRatioPreferences);
                database.AddInParameter(storedProcCommand, "p_ratio_list", DbType.AnsiString,subset);
                database.AddInParameter(storedProcCommand, "p_userid", DbType.Guid, userId);
                database.AddInParameter(storedProcCommand, "p_isdefault", DbType.Int32, isDefault);

                result = result + database.ExecuteNonQuery(storedProcCommand);
            } 

        }

        /// <summary>
        /// Splits a comma-separated list into pieces of at most 3900 characters, cutting at the
        /// last comma inside the first 3900 and dropping that comma so no item is cut in two. For
        /// example, a 5000-character list whose last early comma is at index 3890 gives a
        /// 3890-character piece and a 1109-character piece. An empty string gives no pieces, so the
        /// callers make no database call, and a null string throws on Length.
        /// </summary>
        private ArrayList BuildPreferenceListSubsets(string preferenceList)
        {
            ArrayList preferenceListsubsets = new ArrayList(); 
            while (preferenceList.Length > 0)
            {
                if (preferenceList.Length > 3900)
                { 
                    // If the first 3900 characters hold no comma, LastIndexOf returns -1 and
                    // Substring throws ArgumentOutOfRangeException, so the list must have a comma
                    // within every 3900-character window it is cut at.
                    int coma = preferenceList.Substring(0, 3900).LastIndexOf(',');
                    preferenceListsubsets.Add(preferenceList.Substring(0, coma));
                    preferenceList = preferenceList.Substring(coma + 1);
                }
                else
                { 
                    preferenceListsubsets.Add(preferenceList);
                    preferenceList = "";
                }
            }
            return preferenceListsubsets; 
        }
    }
}
