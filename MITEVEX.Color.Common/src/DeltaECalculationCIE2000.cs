using System;
using MITEVEX.Color.Common.Model;

namespace MITEVEX.Color.Common
{
    [Serializable]
    public class DeltaECalculationCIE2000 : IDeltaECalculationStrategy
    {
        #region IDeltaECalculationStrategy Members

       double IDeltaECalculationStrategy.Calculate(CIELab lab1, CIELab lab2)
        {
            // DE2000
            double cBar = (lab1.C + lab2.C) / 2;

            // When cBar is large, cBar^7 outweighs 25^7 and g approaches 1; for example cBar = 25
            // gives the square root of 0.5, about 0.707.
            double g = Math.Sqrt(Math.Pow(cBar, 7) / (Math.Pow(cBar, 7) + Math.Pow(25, 7)));

            // G step: a' = (1 + G) * a with G = (1 - g) / 2. Chroma, hue, the mean chroma and g
            // (for RT) below all use these primed colours.
            lab1 = new CIELab(lab1.L, (1 + (1 - g) / 2) * lab1.A, lab1.B);
            lab2 = new CIELab(lab2.L, (1 + (1 - g) / 2) * lab2.A, lab2.B);
            cBar = (lab1.C + lab2.C) / 2;
            g = Math.Sqrt(Math.Pow(cBar, 7) / (Math.Pow(cBar, 7) + Math.Pow(25, 7)));

            // When the hues are more than 180 degrees apart (either way round), 360 is added so
            // the mean falls on the short arc; when either colour is neutral the mean is the sum.
            double hBar = (lab1.C * lab2.C == 0) ? (lab1.h + lab2.h) : (Math.Abs(lab1.h - lab2.h) > 180) ? ((lab1.h + lab2.h + 360) / 2) : ((lab1.h + lab2.h) / 2);

            double T = 30 * Math.Exp(-(1 * Math.Pow((hBar - 275) / 25, 2)));

            double RT = -2 * g * Math.Sin(ColorSpaceHelper.DegreesToRadians(2 * T));

            double R = 1 - 0.17 * Math.Cos(ColorSpaceHelper.DegreesToRadians(hBar - 30)) + 0.24 * Math.Cos(ColorSpaceHelper.DegreesToRadians((2 * hBar))) + 0.32 * Math.Cos(ColorSpaceHelper.DegreesToRadians((3 * hBar) + 6)) - 0.20 * Math.Cos(ColorSpaceHelper.DegreesToRadians((4 * hBar) - 63));

            double SC = 1 + (0.045) * cBar;

            double SH = 1 + (0.015) * cBar *R;

            double lBar = (lab1.L + lab2.L) / 2;

            // SL is 1 at a mean lightness of 50 and grows as the mean moves away from 50.
            double SL = 1 + (0.015 * Math.Pow(lBar - 50, 2) / (Math.Sqrt(20 + Math.Pow(lBar - 50, 2))));


            // Deltas here are second minus first, the opposite of the CIE 1994 strategy; the sign
            // cancels when squared, but termRT keeps it.
            double deltaL = (lab2.L - lab1.L);

            double deltaC = lab2.C - lab1.C;

            double deltaH = ColorSpaceHelper.GetDeltaH(lab1, lab2);


            double termL = (Math.Pow((deltaL) / (1 * SL), 2));

            double termC = (Math.Pow((deltaC) / (1 * SC), 2));

            double termH = (Math.Pow((deltaH) / (1 * SH), 2));

            double termRT = (deltaC / (1 * SC)) * (deltaH / (1 * SH));


            // RT multiplies the product of the chroma and hue terms, so it can lower the result.
            double result = Math.Sqrt(termL + termC + termH + RT * termRT);
            return result;
        }

        #endregion
    }
}
