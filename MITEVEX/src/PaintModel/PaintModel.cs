/*
 * Five entity classes, each carrying only the composite key Id plus ShopId, declared through
 * DataServiceKeyAttribute so that a data service client can identify and link them per shop.
 */
namespace PaintModel {
    using System.Data.Services.Common;

    // The entities PaintJob, Claim and Vehicle refer to. Only their keys are known.

    [DataServiceKeyAttribute(new string[] { "Id", "ShopId" })]
    public class PaintLine {
        // Both key parts are needed: two entities with the same Id in different shops are
        // distinct.
        public int Id { get; set; }
        public string ShopId { get; set; }
    }

    [DataServiceKeyAttribute(new string[] { "Id", "ShopId" })]
    public class DamageLine {
        public int Id { get; set; }
        public string ShopId { get; set; }
    }

    [DataServiceKeyAttribute(new string[] { "Id", "ShopId" })]
    public class PaintShop {
        public int Id { get; set; }
        public string ShopId { get; set; }
    }

    [DataServiceKeyAttribute(new string[] { "Id", "ShopId" })]
    public class PaintEstimator {
        public int Id { get; set; }
        public string ShopId { get; set; }
    }

    [DataServiceKeyAttribute(new string[] { "Id", "ShopId" })]
    public class VehicleColor {
        public int Id { get; set; }
        public string ShopId { get; set; }
    }
}
