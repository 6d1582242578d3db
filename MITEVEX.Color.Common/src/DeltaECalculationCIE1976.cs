/*
 * Measures the CIE 1976 color difference as the straight-line distance between two Lab points. The
 * method is implemented explicitly, so it is reached only through IDeltaECalculationStrategy.
 */
using System;
using MITEVEX.Color.Common.Model;

namespace MITEVEX.Color.Common
{
    [Serializable]
    public class DeltaECalculationCIE1976 : IDeltaECalculationStrategy
    {
        double IDeltaECalculationStrategy.Calculate(CIELab lab1, CIELab lab2)
        {
            var deltaLSquared = (lab1.L - lab2.L) * (lab1.L - lab2.L);
            var deltaASquared = (lab1.A - lab2.A) * (lab1.A - lab2.A);
            var deltaBSquared = (lab1.B - lab2.B) * (lab1.B - lab2.B);

            return Math.Sqrt(deltaLSquared + deltaASquared + deltaBSquared);
        }
    }
}
