/*
 * Contract for marking repair order numbers complete or not per user, listing the marked ones, and
 * reading total costs for a repair order.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Search;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IManagementSystemDataAccess
    {
        List<string> GetMarkedAsCompleteRoNumbers(System.Guid userId);
        void MarkRoAsComplete(System.Guid userId, string roNumber);
        void UnMarkRoAsComplete(System.Guid userId, string roNumber);
        List<RepairOrder> GetTotalCosts(System.Guid userId, string roNumber);
    }
}
