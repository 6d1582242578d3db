/*
 * Computes the CIE 1994 colour difference between two Lab colours with lab1 as the reference. The
 * chroma and hue weights sc and sh come from lab1's chroma only, so swapping the arguments can
 * change the result.
 */
using System;
using MITEVEX.Color.Common.Model;

namespace MITEVEX.Color.Common
{
    [Serializable]
    public class DeltaECalculationCIE1994 : IDeltaECalculationStrategy
    {
        #region IDeltaECalculationStrategy Members

        double IDeltaECalculationStrategy.Calculate(CIELab lab1, CIELab lab2)
        {
            double deltaL = lab1.L - lab2.L;
            double deltaA = lab1.A - lab2.A;
            double deltaB = lab1.B - lab2.B;

            // c1 and c2 are chroma, the distance from the neutral axis in the a/b plane; for
            // example, a=3 and b=4 give 5.
            double c1 = Math.Sqrt((Math.Pow(lab1.A, 2) + Math.Pow(lab1.B, 2)));
            double c2 = Math.Sqrt((Math.Pow(lab2.A, 2) + Math.Pow(lab2.B, 2)));
            double deltaC = c1 - c2;

            // The k factors are fixed at 1, so lightness is left unweighted.
            double k1 = 0.045;
            double k2 = 0.015;
            int kl = 1;
            int kc = 1;
            int kh = 1;
            int kch = 1;
            double sc = 1 + (k1 * c1);
            double sh = 1 + (k2 * c1);
            // Hue difference is what remains of the a/b difference after chroma. For example, lab1
            // (a 3, b 4) against lab2 (a 0, b 5) gives Δa=3, Δb=-1 and ΔC=0, so deltaH=√10.
            double deltaH = Math.Sqrt(Math.Pow(deltaA, 2) + Math.Pow(deltaB, 2) - Math.Pow(deltaC, 2));
            double termL = deltaL / (kl * kch);
            double termC = deltaC / (kc * sc);
            double termH = deltaH / (kh * sh);

            double result = Math.Sqrt(Math.Pow(termL, 2) + Math.Pow(termC, 2) + Math.Pow(termH, 2));
            return result;
        }

        #endregion
    }
}
