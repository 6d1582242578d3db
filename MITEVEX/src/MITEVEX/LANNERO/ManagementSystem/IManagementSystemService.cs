using System;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.ManagementSystem
{
    /// <summary>
    /// A shop-management system that holds the repair orders; QuarovelServices is the one in use.
    /// Initialize must succeed before any repair-order call.
    /// </summary>
    public interface IManagementSystemService
    {
        void FlushCache();

        void FlushCache(string roNumber);

        Boolean Initialize(String username, String id);

        Double GetRefinishHours(String roNumber);

        RepairOrder GetRO(string roNumber);

        List<RepairOrder> GetOpenROList();

        void PostPaintMaterialCosts(string roNumber, double priceRetail, double priceCost, string key);

        Dictionary<string, double> GetPaintMaterialCosts(string roNumber);

        void PostROStatus(string roNumber, bool isComplete);
    }
}
