/*
 * One match from a spectral search. The angle, the L, A and B values and the Ufn are fixed by the
 * constructor. The delta E value and the alternate can still be set afterward.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
    public class SpectralSearchResults
    {
        private readonly int _angle;
        private readonly double _l;
        private readonly double _a;
        private readonly double _b;
        private readonly string _ufn;
        private double _deltaEvalue;
        private string _alternate;

        public int Angle
        {
            get { return _angle; }
        }

        public double L
        {
            get { return _l; }
        }

        public double A
        {
            get { return _a; }
        }

        public double B
        {
            get { return _b; }
        }

        public string Ufn
        {
            get { return _ufn; }
        }

        /// <summary>
        /// Writable after construction, unlike the colour values, so a caller can replace the delta
        /// E once the object exists.
        /// </summary>
        public double DeltaEvalue
        {
            get { return _deltaEvalue; }
            set { _deltaEvalue = value; }
        }

        public string Alternate
        {
            get { return _alternate; }
            set { _alternate = value; }
        }

        /// <summary>
        /// This is the only constructor, so every instance receives all seven values here. None of
        /// them is checked.
        /// </summary>
        public SpectralSearchResults(int angle, double l, double a, double b, string ufn, double deltaEvalue, string alternate)
        {
            _angle = angle;
            _l = l;
            _a = a;
            _b = b;
            _ufn = ufn;
            _deltaEvalue = deltaEvalue;
            _alternate = alternate;
        }
    }
}
