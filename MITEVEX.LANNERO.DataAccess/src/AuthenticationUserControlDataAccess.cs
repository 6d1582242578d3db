/*
 * Loads the painter accounts for one mix account through a stored procedure and returns only the
 * enabled ones as Painter objects, in the order the procedure returns them.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.User;
using System;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    public class AuthenticationUserControlDataAccess : IAuthenticationUserControlDataAccess
    {
        public List<Painter> GetPainters(int mixAccountID)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Employee.GetActivePainterAccounts);

            database.AddInParameter(command, "p_mix_account_id", DbType.Int32, mixAccountID);  
            List<Painter> painterList = new List<Painter>();
            
            using (IDataReader reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    // Rows whose enabled column is not 1 are skipped, so a mix account with no
                    // enabled painters yields an empty list rather than null.
                    if (Convert.ToInt32(reader["enabled"]) == 1)
                    {
                        // The user_id column is read as a raw byte array and turned into a Guid,
                        // which needs exactly 16 bytes; a different length or a null column value
                        // throws.
                        Painter painter = new Painter(reader["mix_account_id"].ToString(),
                                                    new Guid((byte[]) (reader["user_id"])),
                                                    Convert.ToInt32(reader["customer_account_employee_id"]),
                                                    reader["name"].ToString(),
                                                    reader["login"].ToString()
                                                    );

                        painterList.Add(painter);
                    }
                }
            }
            return painterList;
        }
    }
}
