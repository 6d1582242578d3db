/*
 * Records one job status change as a data service entity keyed by Id; the factory fills the
 * required fields and leaves due date, notes, reason, stage and status null.
 */
namespace MITEVEX.LANNERO.ManagementSystem.JobService
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("Id")]
    public class StatusHistory
    {
        public static StatusHistory CreateStatusHistory(int ID, int jobId, string shopId, System.DateTime changedOn, string department, string userName)
        {
            return new StatusHistory() { Id = ID, JobId = jobId, ShopId = shopId, ChangedOn = changedOn, Department = department, UserName = userName };
        }
    
        public int Id { get; set; }
        /// <summary>
        /// Non-nullable, unlike Note.JobId, so every history row carries a job id, 0 if never
        /// assigned.
        /// </summary>
        public int JobId { get; set; }
        public string ShopId { get; set; }
        public System.DateTime ChangedOn { get; set; }
        public string Department { get; set; }
        public Nullable<System.DateTime> DueOn { get; set; }
        public string Notes { get; set; }
        public string Reason { get; set; }
        public string Stage { get; set; }
        public string Status { get; set; }
        public string UserName { get; set; }
    
        public virtual Job Job { get; set; }
    }
}
