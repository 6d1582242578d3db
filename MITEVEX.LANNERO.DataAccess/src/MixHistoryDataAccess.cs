/*
 * Reads, filters and deletes mix history records, and fetches the lookups a mix history screen
 * uses: ratings, a parent user's painters, and the mix account behind a single mix job. Each
 * method gets its own database from DatabaseFactory and calls one stored procedure. The filtered
 * query builds its parameters from a MixHistoryParameter and hands the prepared command to
 * GetMixHistoryInfo, which runs it and turns each row into a MixHistory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.User;
using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.DataAccess
{
    public class MixHistoryDataAccess : IMixHistoryDataAccess
    {
        /// <summary>
        /// Pairs rating_scale_id with description for each row, in reader order, with no further
        /// filtering.
        /// </summary>
        List<IDNamePair> IMixHistoryDataAccess.GetAllMixRatings()
        {
            var mixRatings = new List<IDNamePair>();
            var database = DatabaseFactory.CreateDatabase();
            var cmd = database.GetStoredProcCommand(StoredProcedures.Report.GetAllMixRatings);

            using (var reader = database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    var id = reader["rating_scale_id"].ToString();
                    var name = reader["description"].ToString();
                    mixRatings.Add(new IDNamePair(id, name));
                }
            }
            return mixRatings;
        }

        List<MixHistory> IMixHistoryDataAccess.GetFilteredMixHistory(MixHistoryParameter parameters, int masterMixAccountId, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();
            var cmd = database.GetStoredProcCommand(StoredProcedures.Report.MixHistoryGetFilteredMixes);

            // Both dates go through Convert.ToDateTime, so a value it cannot convert throws before
            // the query runs.
            database.AddInParameter(cmd, "P_START_DATE", DbType.Date, Convert.ToDateTime(parameters.FromDate));
            database.AddInParameter(cmd, "P_END_DATE", DbType.Date, Convert.ToDateTime(parameters.ToDate));
            database.AddInParameter(cmd, "P_MASTER_MIX_ACCOUNT_ID", DbType.Int32, masterMixAccountId);
            database.AddInParameter(cmd, "P_MFG_CODE", DbType.String, parameters.MfgCode);
            database.AddInParameter(cmd, "P_RATING_ID", DbType.String, parameters.RatingID);
            database.AddInParameter(cmd, "P_RO_NUMBER", DbType.String, parameters.RONumber);
            // A null, empty or literal "All" painter selection binds a null account id. Any other
            // value is passed through as a string, so "All" gives null and "42" gives "42".
            if (string.IsNullOrEmpty(parameters.PainterMixAccountID) || parameters.PainterMixAccountID == "All")
            {
                database.AddInParameter(cmd, "P_MIX_ACCOUNT_ID", DbType.String, null);
            }
            else
            {
                database.AddInParameter(cmd, "P_MIX_ACCOUNT_ID", DbType.String, parameters.PainterMixAccountID);
            }
            database.AddInParameter(cmd, "P_APP_ID", DbType.Int32, applicationId);

            return GetMixHistoryInfo(database, cmd);
        }

        /// <summary>
        /// Runs the delete without reading a result, so a job id that matches no row completes
        /// silently.
        /// </summary>
        void IMixHistoryDataAccess.DeleteMixHistory(int mixJobId)
        {
            var database = DatabaseFactory.CreateDatabase();
            var cmd = database.GetStoredProcCommand(StoredProcedures.Report.DeleteMixHistoryItem);

            database.AddInParameter(cmd, "P_MIX_JOB_ID", DbType.Int32, mixJobId);
            database.ExecuteNonQuery(cmd);
        }

        List<Painter> IMixHistoryDataAccess.GetPaintersList(Guid parentUserId)
        {
            var database = DatabaseFactory.CreateDatabase();
            var cmd = database.GetStoredProcCommand(StoredProcedures.Report.GetPaintersList);
            database.AddInParameter(cmd, "P_USER_ID", DbType.Guid, parentUserId);
            var painters = new List<Painter>();

            using (var reader = database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    var painterMixAccountId = reader["mix_account_id"].ToString();
                    var name = reader["name"].ToString();
                    painters.Add(new Painter(painterMixAccountId, name));
                }
            }
            return painters;
        }

        /// <summary>
        /// Returns mix_account_id from the last row read, or an empty string when the job has no
        /// row. The job id is bound as a string.
        /// </summary>
        string IMixHistoryDataAccess.GetMixAccountIdForSelectedMix(string selectedMixHistoryJobId)
        {
            var painterMixAccountId = string.Empty;

            var database = DatabaseFactory.CreateDatabase();
            var cmd = database.GetStoredProcCommand(StoredProcedures.Report.GetMixAccountIdForSelectedMix);
            database.AddInParameter(cmd, "p_mix_job_id", DbType.String, selectedMixHistoryJobId);

            using (var reader = database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    painterMixAccountId = reader["mix_account_id"].ToString();
                }
            }
            return painterMixAccountId;
        }

        /// <summary>
        /// Executes a command that the caller has already prepared, disposing of the reader when it
        /// finishes. The date, decimal and boolean columns go through Convert, which throws on
        /// DBNull. ratingDescription is passed to the MixHistory constructor after the four flags,
        /// not in the order the columns are read.
        /// </summary>
        private static List<MixHistory> GetMixHistoryInfo(IDatabase db, DataProvider.IDbCommand cmd)
        {
            var mixHistoryList = new List<MixHistory>();

            using (var reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    var mixHistoryId = reader["mix_job_id"].ToString();
                    var dateCreated = Convert.ToDateTime(reader["date_created"]);
                    var mfgCode = reader["mfg_code"].ToString();
                    var roNumber = reader["ro_number"].ToString();
                    var salesNumber = reader["sales_no"].ToString();
                    var alternateNumber = reader["alt_no"].ToString();
                    var ratingDescription = reader["rating_description"].ToString();
                    var actualOunces = Convert.ToDecimal(reader["actual_ounces"]);
                    var painterName = reader["name"].ToString();
                    var isAborted = Convert.ToBoolean(reader["aborted"]);
                    var isRecalculated = Convert.ToBoolean(reader["recalculated"]);
                    var isMixedOffline = Convert.ToBoolean(reader["mixed_offline"]);
                    var isSprayable = Convert.ToBoolean(reader["sprayable"]);
                    var gramWeight = Convert.ToDecimal(reader["gram_weight"]);

                    mixHistoryList.Add(new MixHistory(mixHistoryId, dateCreated, mfgCode,
                            roNumber, salesNumber, alternateNumber,
                            actualOunces,
                            painterName, isAborted, isRecalculated, isMixedOffline, isSprayable,
                            ratingDescription, gramWeight));
                }
            }
            return mixHistoryList;
        }
    }
}
