/*
 * Tracks which repair orders a user has marked complete and reads the per-job costs of a repair
 * order. Each method creates its own database object and runs one stored procedure, so the methods
 * share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Search;
using DbType = System.Data.DbType;


namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// this class is responsible to do all of the database stuffs for Management system.
    /// </summary>
    public class ManagementSystemDataAccess : IManagementSystemDataAccess
    {
        /// <summary>
        /// Returns the ro_number text of every row for the user, in reader order; the list is empty
        /// when there are no rows.
        /// </summary>
        public List<string> GetMarkedAsCompleteRoNumbers(Guid userId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.ManagementSystem.GetMarkedAsCompleteRoNumbers);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);

            var listOfCompletedRos = new List<string>();

            using (IDataReader dr = db.ExecuteReader(cmd))
            {
                while (dr.Read())
                {

                    listOfCompletedRos.Add(dr["ro_number"].ToString());
                    
                }
            }

            return listOfCompletedRos;
        }

        /// <summary>
        /// Records the repair order as complete for this user. Nothing is returned, so the outcome
        /// shows only through a later read.
        /// </summary>
        public void MarkRoAsComplete(Guid userId, string roNumber)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.ManagementSystem.MarkRoAsComplete);

            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_ro_number", DbType.String, roNumber);

            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Takes the same user and repair-order pair as MarkRoAsComplete and runs the matching
        /// unmark procedure.
        /// </summary>
        public void UnMarkRoAsComplete(Guid userId, string roNumber)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.ManagementSystem.UnMarkRoAsComplete);

            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_ro_number", DbType.String, roNumber);

            db.ExecuteNonQuery(cmd);
        }

        public List<RepairOrder> GetTotalCosts(Guid userId, string roNumber)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.ManagementSystem.GetJobCosts);

            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_ro_number", DbType.String, roNumber);

            var listOfJoblCosts = new List<RepairOrder>();

            using (IDataReader dr = db.ExecuteReader(cmd))
            {
                while (dr.Read())
                {
                    listOfJoblCosts.Add(new RepairOrder
                    {
                        RONumber = roNumber
                        ,
                        MixJobId = dr["mix_job_id"].ToString()
                        ,
                        TotalUSPrice = Convert.ToDouble(dr["total_us_price"])
                        ,
                        TotalCANPrice = Convert.ToDouble(dr["total_can_price"]),
                        DiscountPercentage = Convert.ToDouble(dr["discount"])
                    });
                }
            }

            return listOfJoblCosts;
        } 
    }
}
