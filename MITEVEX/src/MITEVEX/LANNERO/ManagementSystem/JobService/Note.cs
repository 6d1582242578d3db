/*
 * Holds one note record exposed through a data service, with a factory that fills the identifying
 * and flag fields while the rest start null.
 */
namespace MITEVEX.LANNERO.ManagementSystem.JobService
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("Id")]
    public class Note
    {
        public static Note CreateNote(int ID, string shopId, bool critical, bool sendToWeb)
        {
            return new Note() { Id = ID, ShopId = shopId, Critical = critical, SendToWeb = sendToWeb };
        }
    
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a note can exist with no job; the factory leaves this and Job unset.
        /// </summary>
        public Nullable<int> JobId { get; set; }
        public string ShopId { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public string Author { get; set; }
        public bool Critical { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string ChangedReason { get; set; }
        public bool SendToWeb { get; set; }
        public string Type { get; set; }
    
        public virtual Job Job { get; set; }
    }
}
