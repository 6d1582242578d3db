/*
 * Pairs one RO number with its list of CostByRoReport rows. The list reference is stored as given.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Reports
{
    public class CostsByRoList
    {
        public string RONumber { get; set; }
        public List<CostByRoReport> CostByRoReportList { get; set; }

        public CostsByRoList(string roNumber, List<CostByRoReport> costByRoReportList)
        {
            RONumber = roNumber;
            CostByRoReportList = costByRoReportList;
        }
    }
}
