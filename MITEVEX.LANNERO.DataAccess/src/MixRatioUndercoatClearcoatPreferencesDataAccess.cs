 /*
  * Loads and edits a user's mix-ratio preferences for undercoat and clearcoat products. The read
  * path streams rows from one stored procedure and folds them into a three-level tree of category,
  * product and ratio, using the previous* fields as a running cursor. A product or category is
  * flushed into its parent list whenever the row's ID changes, and once more after the last row.
  * The add, update and delete paths split a comma-separated preference string into chunks with
  * BuildPreferenceListSubsets and run one stored procedure call per chunk.
  */
 using System;using System.Collections;using System.Collections.Generic;using System.Data;using System.Linq;using System.Text;using MITEVEX.LANNERO.DataAccess.DataProvider;using MITEVEX.LANNERO.Domain.Formula.Mix;using MITEVEX.LANNERO.Domain.Preferences;using MITEVEX.LANNERO.Navigation;using MITEVEX.LANNERO.Domain.Formula;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
    public class MixRatioUndercoatClearcoatPreferencesDataAccess : IMixRatioUndercoatClearcoatPreferencesDataAccess
    {
        /// <summary>
        /// _culture is sent only to the read procedure, as p_culture.
        /// </summary>
        private readonly string _culture;
        /// <summary>
        /// These fields are the cursor for the grouping: the category and product of the group
        /// currently being filled. AddMixRatioProduct and AddMixRatioPreference read them instead
        /// of taking IDs as arguments, so they must run before SetPreviousValues moves the cursor
        /// on.
        /// </summary>
        private string previousCategoryID = "";
        private string previousCategoryName = "";
        private string previousProductID = "";
        private string previousProductName = "";

        public MixRatioUndercoatClearcoatPreferencesDataAccess(string culture)
        {
            _culture = culture;
        }
        #region get method
        /// <summary>
        /// GetUndercoatClearCoatMixRatioPreferences method get method to retrieve preferences based on user and Application ID
        /// </summary>
        /// <param name="userId">user id</param>
        /// <param name="applicationID"> application ID</param>
        /// <returns>MixRatioUndercoatClearcoatPreferences based on userid.</returns>
        List<MixRatioUndercoatClearcoatPreferences> IMixRatioUndercoatClearcoatPreferencesDataAccess.GetUndercoatClearcoatMixRatioPreferences(Guid userId, int applicationID)
        {
            //Set Empty Lists for all 3 levels. Category level, Product Level and Ratio Level          
            var resultMixRatioUndercoatClearcoatPreferencesList = new List<MixRatioUndercoatClearcoatPreferences>();
            // These hold the current product's ratios and the current category's products. Each is
            // replaced with a new list after being handed to its parent, so every finished group
            // keeps its own list.
            var mixRatioProductList = new List<MixRatioProduct>();
            var mixRatioList = new List<Ratio>();
            var messageList = new List<string>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command =
                database.GetStoredProcCommand(StoredProcedures.Settings.GetUndercoatClearcoatMixRatioPreferences);

            //Input Parameters
            database.AddInParameter(command, "P_userID", DbType.Guid, userId);
            database.AddInParameter(command, "P_applicationID", DbType.Int32, applicationID);
            database.AddInParameter(command, "p_culture", DbType.String, _culture);

            // The cursor lives on the instance, so it is cleared at the start of each call.
            // Otherwise the first row would be compared with the last category of the previous
            // call, and an empty product and category would be flushed under the old names.
            previousCategoryID = "";

            using (IDataReader reader = database.ExecuteReader(command))
            {
                // Rows must arrive grouped by category and, within each category, by product; a
                // category or product that reappears after another one becomes a separate entry.
                // Example: rows (C1,P1), (C1,P1), (C1,P2), (C2,P3) give C1 with P1 holding two
                // ratios and P2 holding one, then C2 with P3 holding one.
                while (reader.Read())
                {
                    //If First Record
                    if (previousCategoryID.Equals(""))
                    {
                        SetPreviousValues(reader["category_id"].ToString(), reader["category_name"].ToString(),
                                          reader["product_id"].ToString(), reader["product_name"].ToString());
                    }

                    // The first row primes the cursor and lands here as a plain ratio. On a new
                    // product the finished product is added first, a new ratio list is started
                    // with this row, and only then does the cursor move. A new category closes
                    // both the product and the category in that same order.
                    if (previousCategoryID.Equals(reader["category_id"].ToString()))
                    {

                        //check if product name needs to change for xaml purposes
                        if (previousProductID.Equals(reader["product_id"].ToString()))
                        {
                            //Add Mix Ratio
                            AddMixRatio(reader, messageList, mixRatioList);
                        }
                        else
                        {
                            //Add mix ratio product
                            AddMixRatioProduct(mixRatioProductList, mixRatioList);

                            //Reset Mix Ratio List
                           
                            mixRatioList = new List<Ratio>();

                            //Add Mix Ratio
                            AddMixRatio(reader, messageList, mixRatioList);

                            //Reset Previous Values 
                            SetPreviousValues(reader["category_id"].ToString(), reader["category_name"].ToString(),
                                              reader["product_id"].ToString(), reader["product_name"].ToString());

                        }//End if
                    }
                    else
                    { //START ELSE FIRST IF

                        //Add Mix Ratio Product
                        AddMixRatioProduct(mixRatioProductList, mixRatioList);

                        //Add Mix Ratio UndercoatClearcoat
                        AddMixRatioPreference(mixRatioProductList, resultMixRatioUndercoatClearcoatPreferencesList);

                        //Reset mixratioproductlist
                        mixRatioProductList = new List<MixRatioProduct>();

                        //Reset Mix Ratio List
                        mixRatioList = new List<Ratio>();

                        //Add Mix Ratio
                        AddMixRatio(reader, messageList, mixRatioList);

                        //Reset Previous Values 
                        SetPreviousValues(reader["category_id"].ToString(), reader["category_name"].ToString(),
                                          reader["product_id"].ToString(), reader["product_name"].ToString());

                    }//END ELSE FIRST IF

                }//end while

                // This closes the last product and category, which no ID change inside the loop
                // could flush. With no rows the cursor is still empty, nothing is added and an
                // empty list is returned.
                if (previousCategoryID != "")
                {
                    //Add Mix Ratio Product
                    AddMixRatioProduct(mixRatioProductList, mixRatioList);
                    //Add Mix Ratio UndercoatClearcoat
                    AddMixRatioPreference(mixRatioProductList,
                                                     resultMixRatioUndercoatClearcoatPreferencesList);
                }
            }//end using   

            return resultMixRatioUndercoatClearcoatPreferencesList;
        }//end method

        /// <summary>
        /// method fills values MixRatio values
        /// </summary>
        /// <param name="reader">database reader to retrieve values from</param>
        /// <param name="messageList">message list </param>
        /// <param name="mixRatioList">mix ratio list</param>
        private void AddMixRatio(IDataReader reader, List<string> messageList, List<Ratio> mixRatioList)
        {
            messageList = new List<string>();
            // The reason column holds messages separated by "~~", and empty pieces are dropped.
            // Example: "A~~~~B~~A" splits into A, B, A, which RemoveDuplicates turns into A, B.
            string[] messages = reader["reason"].ToString().Split(new[] { "~~" }, StringSplitOptions.RemoveEmptyEntries);
            messageList.AddRange(messages);
            messageList = RemoveDuplicates(messageList);
            // is_active is read as a Boolean and is_default as an Int32, and a DBNull in either
            // throws InvalidCastException. The string columns turn DBNull into an empty string.
            mixRatioList.Add(new Ratio(reader["ratio_id"].ToString(),
                                          reader["additive_1"].ToString(),
                                          reader["additive_2"].ToString(),
                                          reader["additive_3"].ToString(),
                                          reader["mix_ratio"].ToString(),
                                          messageList,
                                          Convert.ToBoolean(reader["is_active"]),
                                          Convert.ToInt32(reader["is_default"])
                                         ));
        }//end method

        /// <summary>
        /// Method to remove duplicates from messages list
        /// </summary>
        /// <param name="inputList">list to remove duplicates from</param>
        /// <returns>new list containing no duplicates</returns>
        private static List<string> RemoveDuplicates(List<string> inputList)
        {
            // Keeps the first occurrence of each message in its original order; the dictionary
            // works only as a seen-set, and its values are never read. The default string comparer
            // makes the match case-sensitive, so "Low" and "low" both stay.
            var dictNoDupes = new Dictionary<string, int>();
            var newList = new List<string>();

            foreach (string item in inputList)
            {
                if (!dictNoDupes.ContainsKey(item))
                {
                    dictNoDupes.Add(item, 0);
                    newList.Add(item);
                }
            }

            return newList;
        }

        /// <summary>
        /// method that fills mixratioundercoatclearcurepreferences list and adds values  PRIVATE
        /// </summary>
        /// <param name="mixRatioProductList">mix ratio product list</param>
        /// <param name="mixRatioUndercoatClearcoatPreferences">mix ratio undercoat list</param>
        private void AddMixRatioPreference(List<MixRatioProduct> mixRatioProductList,
                                          List<MixRatioUndercoatClearcoatPreferences> mixRatioUndercoatClearcoatPreferences)
        {
            // Builds the category entry from the cursor fields and stores the product list as
            // given, which is why the caller starts a new list afterwards.
            mixRatioUndercoatClearcoatPreferences.Add(new MixRatioUndercoatClearcoatPreferences(previousCategoryID,
                                                                                               previousCategoryName,
                                                                                               mixRatioProductList));
        }
        /// <summary>
        /// method that fills mix ratioproducts list and adds values PRIVATE
        /// </summary>
        /// <param name="mixRatioProductList"> mix ratio product list</param>
        /// <param name="mixRatioList">mix ratio list </param>
        private void AddMixRatioProduct(List<MixRatioProduct> mixRatioProductList, List<Ratio> mixRatioList)
        {
            // Uses the cursor's product ID and name with the ratio list as given; the caller
            // replaces mixRatioList after this call.
            mixRatioProductList.Add(new MixRatioProduct(previousProductID, previousProductName,
                                                                           mixRatioList));
        }

        /// <summary>
        /// PRIVATE Method to set previous values for the next iteration
        /// </summary>
        /// <param name="_previousCategoryID">previous category id</param>
        /// <param name="_previousCategoryName">previous category name</param>
        /// <param name="_previousProductID">previous product id</param>
        /// <param name="_previousProductName">previous product name</param>
        private void SetPreviousValues(string _previousCategoryID,
                                              string _previousCategoryName,
                                              string _previousProductID,
                                              string _previousProductName)
        {
            previousCategoryID = _previousCategoryID;
            previousCategoryName = _previousCategoryName;
            previousProductName = _previousProductName;
            previousProductID = _previousProductID;
        }
        #endregion

        #region Delete Method
        void IMixRatioUndercoatClearcoatPreferencesDataAccess.DeleteMixRatioPreferences(string preferenceList, Guid userId)
        {
            // A long list is sent in several calls, one per chunk, each with its own database and
            // command. If one call throws, the earlier chunks have already run and the later ones
            // do not.
            ArrayList subsetPreferenceLists = BuildPreferenceListSubsets(preferenceList);
            foreach (string list in subsetPreferenceLists)
            {
                IDatabase database = DatabaseFactory.CreateDatabase();
                IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Settings.DeleteMixRatioPreferences);
                //Input Parameters
                database.AddInParameter(command, "p_ratio_list", DbType.AnsiString, list);
                database.AddInParameter(command, "p_userid", DbType.Guid, userId);
                //Delete row
                database.ExecuteNonQuery(command);
            }
        }
        #endregion

        #region Add method
        void IMixRatioUndercoatClearcoatPreferencesDataAccess.AddMixRatioPreferences(string preferenceList, Guid userId, int applicationID)
        {
            // This uses the same chunking as the delete path, and every chunk is sent with the
            // same user and application ID.
            ArrayList subsetPreferenceLists = BuildPreferenceListSubsets(preferenceList);
            foreach (string list in subsetPreferenceLists)
            {
                IDatabase database = DatabaseFactory.CreateDatabase();
                IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Settings.AddMixRatioPreferences);
                //Input Parameters
                database.AddInParameter(command, "p_ratio_list", DbType.AnsiString, list);
                database.AddInParameter(command, "p_userid", DbType.Guid, userId);
                database.AddInParameter(command, "p_applicationid", DbType.Int32, applicationID);
                database.ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Splits the list into pieces of at most 3900 characters, cutting only at commas so no
        /// entry spans two calls, and drops the comma at each cut. Example: for 5000 characters
        /// whose last comma before 3900 is at index 3895, the first piece is characters 0 to 3894,
        /// and the 1104 characters after that comma form the second. An empty string yields no
        /// pieces, so callers make no database call.
        /// </summary>
        private ArrayList BuildPreferenceListSubsets(string preferenceList)
        {
            var subsetPreferenceLists = new ArrayList();

            while (preferenceList.Length > 0)
            {
                // A remainder longer than 3900 characters needs a comma within its first 3900.
                // Otherwise LastIndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException.
                if (preferenceList.Length > 3900)
                {
                    //Find the last comma before 3900. Full products only
                    int commaPosition = preferenceList.Substring(0, 3900).LastIndexOf(',');
                    subsetPreferenceLists.Add(preferenceList.Substring(0, commaPosition));
                    preferenceList = preferenceList.Substring(commaPosition + 1);
                }
                else
                {
                    subsetPreferenceLists.Add(preferenceList);
                    preferenceList = "";
                }
            }
            return subsetPreferenceLists;
        }

        #endregion

        #region update method
        void IMixRatioUndercoatClearcoatPreferencesDataAccess.UpdateMixRatioPreferences(string preferenceList, Guid userId, int isDefault)
        {
            // This uses the same chunking again, and the single isDefault value is sent with every
            // chunk.
            ArrayList subsetPreferenceLists = BuildPreferenceListSubsets(preferenceList);
            foreach (string list in subsetPreferenceLists)
            {
                IDatabase database = DatabaseFactory.CreateDatabase();
                IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Settings.UpdateMixRatioPreferences);
                //Input Parameters
                database.AddInParameter(command, "p_ratio_list", DbType.AnsiString, list);
                database.AddInParameter(command, "p_userid", DbType.Guid, userId);
                database.AddInParameter(command, "p_isdefault", DbType.Int32, isDefault);
                database.ExecuteNonQuery(command);
            }
        }
        #endregion
    }
}
