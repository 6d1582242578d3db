/*
 * Tests how repair orders are marked and unmarked as complete, and reads the job cost totals of a
 * mix recorded for a ScaleShop.
 */
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    [Collection("Scale")]
    public class ManagementSystemDataAccessTests
    {
        private readonly IManagementSystemDataAccess _system = new ManagementSystemDataAccess();

        [Fact]
        public void RepairOrderIsMarkedCompleteAndUnmarkedAndItsJobCostsRead()
        {
            var shop = new ScaleShop();
            var job = shop.Record(ScaleShop.NewMix("S1", "RO-5"));
            // Sets discount 15 for application 1 by inserting or overwriting, so the cost row can
            // show it.
            Db.Scalar("INSERT INTO LANNERO.pref_general (user_id, application_id, discount_list_price) VALUES (@p0, 1, 15) ON DUPLICATE KEY UPDATE discount_list_price = 15", shop.UserId);

            _system.MarkRoAsComplete(shop.UserId, "RO-5");
            _system.MarkRoAsComplete(shop.UserId, "RO-6");
            // Marking RO-5 a second time adds no second entry. RO-6 can be marked although no mix
            // uses it.
            _system.MarkRoAsComplete(shop.UserId, "RO-5");
            Assert.Equal("RO-5 RO-6", string.Join(" ", _system.GetMarkedAsCompleteRoNumbers(shop.UserId)));
            _system.UnMarkRoAsComplete(shop.UserId, "RO-5");
            Assert.Equal("RO-6", string.Join(" ", _system.GetMarkedAsCompleteRoNumbers(shop.UserId)));

            var cost = _system.GetTotalCosts(shop.UserId, "RO-5").Single();
            // The expected row carries the job id returned by Record and the discount set above.
            Assert.Equal($"RO-5 {job} 5 6.25 15", $"{cost.RONumber} {cost.MixJobId} {cost.TotalUSPrice} {cost.TotalCANPrice} {cost.DiscountPercentage}");
            // Another shop sees no costs for the same RO number.
            Assert.Empty(_system.GetTotalCosts(new ScaleShop().UserId, "RO-5"));
        }
    }
}
