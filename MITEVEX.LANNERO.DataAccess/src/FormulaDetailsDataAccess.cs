/*
 * Answers three lookups: whether ratios exist for a product, brand and user; whether accents are
 * available for a usage key and application; and a currency's display name. Each method opens its
 * own database and stored-procedure command and reduces the rows to one value, falling back to
 * false or an empty string when no row comes back.
 */
using MITEVEX.LANNERO.DataAccess.DataProvider;
using System;
using MITEVEX.LANNERO.Domain.Keys;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    public class FormulaDetailsDataAccess : IFormulaDetailsDataAccess
    {
        /// <summary>
        /// Each row read overwrites result, so with several rows the last row's first column
        /// decides. No rows leaves the result false.
        /// </summary>
        public bool GetIfFormulaRatiosExist(string productId, string brandId, Guid userId)
        {
            bool result = false;

            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Formula.GetIfRatiosExist);

            database.AddInParameter(command, "p_product_id", DbType.String, productId);
            database.AddInParameter(command, "p_brand_id", DbType.String, brandId);
            database.AddInParameter(command, "p_user_id", DbType.Guid, userId);

            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    result = Convert.ToBoolean(reader[0]);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns on the first row: true when has_accents parses to a number above zero, so "3"
        /// gives true and "0" gives false. No row gives false. The division and model codes go
        /// through Convert.ToInt32 so they can be bound as Int32.
        /// </summary>
        bool IFormulaDetailsDataAccess.AccentsAvailable(UsageKey usageKey, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Formula.AccentsAvailable);

            database.AddInParameter(command, "p_ext_cd", DbType.String, usageKey.ExteriorCode);
            database.AddInParameter(command, "p_act_cd", DbType.String, usageKey.AccentCode);
            database.AddInParameter(command, "p_div_cd", DbType.Int32, Convert.ToInt32(usageKey.DivisionCode));
            database.AddInParameter(command, "p_mdl_cd", DbType.Int32, Convert.ToInt32(usageKey.ModelCode));
            database.AddInParameter(command, "p_app_id", DbType.Int32, applicationId);

            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                    return Convert.ToInt32(reader["has_accents"].ToString()) > 0;
            }
            return false;
        }

        public string GetCurrencyDescription(string currencyCode, Guid userId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Settings.GetCurrencyName);

            database.AddInParameter(command, "p_user_id", DbType.Guid, userId);
            database.AddInParameter(command, "p_currency_code", DbType.String, currencyCode);

            // Each row read overwrites this value, so the last row's currency_name wins. No rows
            // returns this empty string.
            string currencyDescription = "";
            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    currencyDescription = reader["currency_name"].ToString();
                }
            }

            return currencyDescription;
        }
    }
}
