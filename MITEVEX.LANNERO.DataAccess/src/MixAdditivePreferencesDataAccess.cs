/*
 * Reads a user's mix additive preferences grouped by brand, and adds or deletes them through
 * stored procedures. The read streams flat rows, one per product, and builds one
 * BrandMixAdditivePreferences per brand, each holding its product list. The instance field
 * _brandId carries the current row's brand into the FindBrand predicate, so a single instance
 * should not run two reads at once. The add and delete calls each send a caller-built product list
 * string, the user id and the application id in one command.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using MITEVEX.LANNERO.DataAccess.DataProvider;
    using MITEVEX.LANNERO.Domain;
    using MITEVEX.LANNERO.Domain.Admin;
    using MITEVEX.LANNERO.Domain.Formula;
    using MITEVEX.LANNERO.Domain.Keys;
    using MITEVEX.LANNERO.Domain.Preferences;

    using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
    using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

    public class MixAdditivePreferencesDataAccess: IMixAdditivePreferencesDataAccess
    {
        /// <summary>
        /// Holds the current row's brand so FindBrand, which receives only the candidate brand, has
        /// something to compare it against.
        /// </summary>
        private string _brandId;

        List<BrandMixAdditivePreferences> IMixAdditivePreferencesDataAccess.GetMixAdditivePreferences(Guid userId, int applicationID)
        {
            var BrandMixAdditivePreferencesList = new List<BrandMixAdditivePreferences>();
            var mixAdditivePreferencesList = new List<MixAdditivePreferences>();


            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Settings.GetMixAdditivePreferences);
            database.AddInParameter(storedProcCommand, "P_userID", DbType.Guid, userId);
            database.AddInParameter(storedProcCommand, "P_applicationID", DbType.Int32, applicationID);

            using (IDataReader reader = database.ExecuteReader(storedProcCommand))
            {
                 while (reader.Read()) //One record = One Row (One Mix Additive: colum names defined in store proc)
                 {
                    string productId = reader["product_id"].ToString();
                    string productName = reader["product_name"].ToString();
                    // Convert.ToBoolean accepts a bit or numeric value; a NULL isChecked throws
                    // rather than defaulting to false.
                    bool isChecked = Convert.ToBoolean(reader["isChecked"]);
                    string brandId = reader["brand_code"].ToString();
                    string brandName = reader["brand_name"].ToString();

                    // The field must hold this row's brand before FindLast below, because
                    // FindBrand reads it.
                    if (_brandId != brandId)
                    {
                        _brandId = brandId; 
                    }

                    // Looks for a brand already added during this call; on a miss, a new product
                    // list is started and attached to a new brand entry.
                    BrandMixAdditivePreferences result = BrandMixAdditivePreferencesList.FindLast(FindBrand);
                    if (result == null)
                    {
                        mixAdditivePreferencesList = new List<MixAdditivePreferences>();
                        mixAdditivePreferencesList.Add(new MixAdditivePreferences(productId,productName,isChecked));
                        BrandMixAdditivePreferencesList.Add(new BrandMixAdditivePreferences(brandId, brandName, mixAdditivePreferencesList));
                    }
                    else 
                    {
                        // A found brand means the row goes into mixAdditivePreferencesList, which
                        // is the list created for the most recent new brand, so rows of one brand
                        // are expected to arrive together. For example, rows A/p1, A/p2, B/p3 give
                        // A[p1, p2] and B[p3].
                        mixAdditivePreferencesList.Add(new MixAdditivePreferences(productId, productName, isChecked));
                    } 
                } 
            }
            
            return BrandMixAdditivePreferencesList;
        }


        void IMixAdditivePreferencesDataAccess.DeleteMixAdditivePreferences(string preferenceList, Guid userId, int applicationID)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Settings.DeleteMixAdditivePreferences);
            // The product list goes to the procedure as a single AnsiString; nothing here splits
            // or checks its format.
            database.AddInParameter(storedProcCommand, "p_product_list", DbType.AnsiString, preferenceList);
            database.AddInParameter(storedProcCommand, "p_userid", DbType.Guid, userId);
            database.AddInParameter(storedProcCommand, "p_applicationid", DbType.Int32, applicationID); 

            database.ExecuteNonQuery(storedProcCommand);
        }

        void IMixAdditivePreferencesDataAccess.AddMixAdditivePreferences(string preferenceList, Guid userId, int applicationID)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Settings.AddMixAdditivePreferences);
            database.AddInParameter(storedProcCommand, "p_product_list", DbType.AnsiString, preferenceList);
            database.AddInParameter(storedProcCommand, "p_userid", DbType.Guid, userId);
            database.AddInParameter(storedProcCommand, "p_applicationid", DbType.Int32, applicationID);

            database.ExecuteNonQuery(storedProcCommand); 
        }

        /// <summary>
        /// Predicate for List.FindLast that matches when the candidate's BrandID equals _brandId
        /// using ordinary string equality, so letter case matters.
        /// </summary>
        private bool FindBrand(BrandMixAdditivePreferences brandMixAdditivePreferences)
        {
            bool result = false;
            if (brandMixAdditivePreferences.BrandID == _brandId)
            {
                result = true;
            }
            return result;
        }

 
    }
}
