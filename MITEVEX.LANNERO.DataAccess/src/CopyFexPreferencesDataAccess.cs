/*
 * Supports copying preferences between customers. One method reads a customer's address and login
 * details; the other runs the copy procedure with one flag per preference area and returns the
 * procedure's output values.
 */
using System;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Navigation.Parameters;
using MITEVEX.LANNERO.Common;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;


namespace MITEVEX.LANNERO.DataAccess
{
	public class CopyFexPreferencesDataAccess : ICopyFexPreferencesDataAccess
	{
		/// <summary>
		/// Maps only the first row and returns null when the procedure returns none.
		/// </summary>
		CopyFexPreferenceCustomerInfo ICopyFexPreferencesDataAccess.GetCustomerInfo(Guid customerUserId)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Customer.GetCustomerAddressById);
			db.AddInParameter(cmd, "p_customer_userid", DbType.Guid, customerUserId);

			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					CopyFexPreferenceCustomerInfo cust = new CopyFexPreferenceCustomerInfo();
					// The two parts are joined with one space, so an empty address2 leaves a
					// trailing space.
					cust.Address = reader["address1"] + " " + reader["address2"];
					cust.City = reader["city"].ToString();
					cust.CustomerCustKey = reader["cust_key"].ToString();
					cust.Name = reader["name"].ToString();
					cust.State = reader["state"].ToString();
					cust.Zip = reader["zip"].ToString();
					// A userid with empty text maps to Guid.Empty; otherwise the value must be a
					// 16-byte array.
					cust.CustomerUserId = string.IsNullOrEmpty(reader["userid"].ToString()) ? Guid.Empty : new Guid((byte[])reader["userid"]);
					cust.CustomerUserName = reader["username"].ToString();

					return cust;
				}
			}
			return null;
		}

		/// <summary>
		/// Each bool is sent as an int, 1 for true and 0 for false; includeShopEmployees goes
		/// through as a string.
		/// </summary>
		int ICopyFexPreferencesDataAccess.CopyPreferences(Guid fromCustomerUserId, Guid toCustomerUserId, int applicationId, bool general, bool additives, bool quality, bool ratios, bool voc, bool refinish, string includeShopEmployees, out string errorMessage)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Preference.CopyPreferences);

			db.AddInParameter(cmd, "p_from_user_id", DbType.Guid, fromCustomerUserId);
			db.AddInParameter(cmd, "p_to_user_id", DbType.Guid, toCustomerUserId);
			db.AddInParameter(cmd, "p_include_shop_employees", DbType.String, includeShopEmployees);
			db.AddInParameter(cmd, "p_application_id", DbType.Int32, applicationId);
			db.AddInParameter(cmd, "p_general", DbType.Int32, Convert.ToInt32(general));
			db.AddInParameter(cmd, "p_voc", DbType.Int32, Convert.ToInt32(voc));
			db.AddInParameter(cmd, "p_quality", DbType.Int32, Convert.ToInt32(quality));
			db.AddInParameter(cmd, "p_additives", DbType.Int32, Convert.ToInt32(additives));
			db.AddInParameter(cmd, "p_ratios", DbType.Int32, Convert.ToInt32(ratios));
			db.AddInParameter(cmd, "p_refinish", DbType.Int32, Convert.ToInt32(refinish));
			// Output sizes are 3 for p_success and 500 for p_error. Both are read only after
			// ExecuteNonQuery, once the procedure has set them.
			db.AddOutParameter(cmd, "p_success", DbType.Int32, 3);
			db.AddOutParameter(cmd, "p_error", DbType.String, 500);
			db.ExecuteNonQuery(cmd);

			errorMessage = db.GetParameterValue(cmd, "p_error").ToString();
			// p_success is converted to int and returned without interpretation here.
			return Convert.ToInt32(db.GetParameterValue(cmd, "p_success"));
		}
	}
}
