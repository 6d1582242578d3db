/*
 * Searches customers through a stored procedure and maps each row to a CustomerSearchResult,
 * returned as the base result type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Search;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;


namespace MITEVEX.LANNERO.DataAccess
{
	public class CustomerSearchDataAccess:ICustomerSearchDataAccess
	{
		/// <summary>
		/// webEnabledOnly is sent as p_web_only, and results keep the reader's order.
		/// </summary>
		List<BaseCustomerSearchResult> ICustomerSearchDataAccess.GetCustomerList(string searchString, bool webEnabledOnly, Guid userId, int applicationId, bool restrictedAccess)
		{
			// A null or empty search string returns an empty list without touching the database.
			if (string.IsNullOrEmpty(searchString))
				return new List<BaseCustomerSearchResult>();
			
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Customer.CustomerSearch);
			db.AddInParameter(cmd, "p_search", DbType.String, searchString);
			db.AddInParameter(cmd, "p_app_id", DbType.Int32, applicationId);
			db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
			db.AddInParameter(cmd, "p_web_only", DbType.Boolean, webEnabledOnly);

			List<BaseCustomerSearchResult> result = new List<BaseCustomerSearchResult>();
			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					// Address joins address_1, address_2 and city with single spaces; for example,
					// "12 Main", "" and "Oslo" give "12 Main  Oslo". UserId is Guid.Empty when the
					// userid text is empty; otherwise the bytes must form a 16-byte array.
					result.Add(new CustomerSearchResult()
					{
						Account = reader["account_number"].ToString(),
						Branch = reader["facility_code"].ToString().ToString(),
						CompanyName = reader["name"].ToString(),
						Address = string.Format("{0} {1} {2}", reader["address_1"], reader["address_2"], reader["city"]),
						Type = reader["web_customer_type"].ToString(),
						CustKey = Convert.ToInt32(reader["cust_key"]),
						UserName = reader["username"].ToString(),
						HasLogin = Convert.ToBoolean(reader["haslogin"]),
						UserId = string.IsNullOrEmpty(reader["userid"].ToString()) ? Guid.Empty : new Guid((byte[])reader["UserId"]),
					});
				}
			}

			return result;
		}
	}
}
