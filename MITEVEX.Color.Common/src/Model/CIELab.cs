using System;
namespace MITEVEX.Color.Common.Model
{
    /// <summary>
    /// Mutable value type, so a copy taken from Empty can be changed without affecting Empty.
    /// C (chroma) and h (hue angle in degrees, 0..360) are derived from A and B.
    /// </summary>
    [Serializable]
    public struct CIELab
    {
        /// <summary>
        /// Default instance, with all components 0.
        /// </summary>
        public static readonly CIELab Empty;

        private double _l;
        private double _a;
        private double _b;

        public CIELab(double l, double a, double b)
        {
            _l = l;
            _a = a;
            _b = b;
        }

        public double L
        {
            get { return _l; }
            set { _l = value; }
        }

        public double A
        {
            get { return _a; }
            set { _a = value; }
        }

        public double B
        {
            get { return _b; }
            set { _b = value; }
        }

        /// <summary>
        /// Chroma, sqrt(a^2 + b^2).
        /// </summary>
        public double C
        {
            get { return Math.Sqrt(_a * _a + _b * _b); }
        }

        /// <summary>
        /// Hue angle in degrees, 0..360; 0 for a neutral colour.
        /// </summary>
        public double h
        {
            get
            {
                double hue = ColorSpaceHelper.RadiansToDegrees(Math.Atan2(_b, _a));
                return hue < 0 ? hue + 360 : hue;
            }
        }

        /// <summary>
        /// Keeps L and sets A and B from chroma c and hue angle h in degrees.
        /// </summary>
        public void SetCh(double c, double h)
        {
            _a = c * Math.Cos(ColorSpaceHelper.DegreesToRadians(h));
            _b = c * Math.Sin(ColorSpaceHelper.DegreesToRadians(h));
        }
    }
}
