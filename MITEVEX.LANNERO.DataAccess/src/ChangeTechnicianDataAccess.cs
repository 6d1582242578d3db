using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.User;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Common;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
	public class ChangeTechnicianDataAccess : IChangeTechnicianDataAccess
	{
		/// <summary>
		/// Same procedure and enabled filter as the login-only painters list, but each row is mapped
		/// to a full Painter. user_id must be a 16-byte array.
		/// </summary>
		public List<Painter> GetPainters(int mixAccountID)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Employee.GetActivePainterAccounts);

			db.AddInParameter(cmd, "p_mix_account_id", DbType.Int32, mixAccountID);
			List<Painter> painters = new List<Painter>();
			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					if (Convert.ToInt32(reader["enabled"]) == 1)
					{
						Painter painter = new Painter(reader["mix_account_id"].ToString(), new Guid((byte[])reader["user_id"]),
							Convert.ToInt32(reader["customer_account_employee_id"]), reader["name"].ToString(),
							reader["login"].ToString());
						painters.Add(painter);
					}
				}
			}
			return painters;
		}
	}
}
