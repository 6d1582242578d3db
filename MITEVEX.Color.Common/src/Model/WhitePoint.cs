/*
 * Holds the X, Y and Z of an illuminant's white, which the factory reads from the table header. As
 * a struct it is returned by copy, so changing a copy does not change an IlluminantObserver's
 * stored value.
 */
using System;
namespace MITEVEX.Color.Common.Model
{
    [Serializable]
    public struct WhitePoint
    {
        private double _x;
        private double _y;
        private double _z;
        public WhitePoint(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
        public double Z
        {
            get { return _z; }
            set { _z = value; }
        }
    }
}
