/*
 * Reads competitor data from two stored procedures. One lists every competitor row as a Competitor
 * object; the other looks up a supplier name by its code. Each method opens its own database
 * through DatabaseFactory, and its using block disposes the reader before the result is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Search;
using MITEVEX.LANNERO.Domain.Formula;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
    public class CompetitorSearchDataAccess : ICompetitorSearchDataAccess
    {
        List<Competitor> ICompetitorSearchDataAccess.GetCompetitors()
        {
            List<Competitor> resultList = new List<Competitor>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Search.GetCompetitors);

            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    // Both columns go through ToString, so a database null becomes an empty string
                    // rather than null; rows are added in the order the procedure returns them,
                    // and an empty result gives an empty list.
                    resultList.Add(new Competitor(dataReader["competitor_id"].ToString(), dataReader["competitor_name"].ToString()));
                }
            }
            return resultList;
        }

        string ICompetitorSearchDataAccess.GetCompanyNameByCode(string supplierCode)
        {
            string companyName = string.Empty;

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Search.GetCompanyNameByCode);
                
            database.AddInParameter(dbCommand, "P_SUPPLIER_CODE", DbType.String, supplierCode);

            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                // Each row overwrites companyName, so with several matches the last row's
                // supplier_name wins; with no match the method returns string.Empty.
                while (dataReader.Read())
                {
                    companyName = dataReader["supplier_name"].ToString();
                }
            }
            return companyName;
        }
    }
}
