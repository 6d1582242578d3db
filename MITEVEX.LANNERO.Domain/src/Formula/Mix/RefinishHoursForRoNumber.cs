/*
 * Holds the refinish hours recorded against an RONumber, with its last-used date, use count, queue
 * owner and an integer mix-queue flag, all settable after construction.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Formula.Mix
{
    public class RefinishHoursForRoNumber
    {
        /// <summary>
        /// RefinishHours is kept as a string, so nothing here checks that it is numeric.
        /// </summary>
        public RefinishHoursForRoNumber(string roNumber, string refinishHours, DateTime lastUsedDate,
                                        int isMixQueue, int useCount, string queueOwner)
        {
            RONumber = roNumber;
            RefinishHours = refinishHours;
            LastUsedDate = lastUsedDate;
            IsMixQueue = isMixQueue;
            UseCount = useCount;
            QueueOwner = queueOwner;
        }

        public string RONumber { get; set; }

        public string RefinishHours { get; set; }

        public DateTime LastUsedDate { get; set; }

        /// <summary>
        /// An int, not a bool; the shown code gives no meaning to particular values.
        /// </summary>
        public int IsMixQueue { get; set; }

        public int UseCount { get; set; }

        public string QueueOwner { get; set; }
    }
}
