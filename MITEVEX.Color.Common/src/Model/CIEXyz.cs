/*
 * Holds an XYZ tristimulus value together with the illuminant/observer table it belongs to.
 * Equality and hashing look only at X, Y and Z, so values under different illuminants compare
 * equal when their numbers match.
 */
using System;
using MITEVEX.Color.Common.Astm;
namespace MITEVEX.Color.Common.Model
{
    [Serializable]
    public class CIEXyz
    {
        readonly IlluminantObserver _illuminantOberver;
        /// <summary>
        /// The parameterless and three-argument constructors call
        /// IlluminantObserverFactory.Create(), which reads and parses the embedded default table on
        /// every construction.
        /// </summary>
        public CIEXyz() : this(0, 0, 0) { }
        public CIEXyz(double x, double y, double z) : this(x, y, z, IlluminantObserverFactory.Create()) { }
        public CIEXyz(double x, double y, double z, IlluminantObserver illuminantObserver)
        {
            X = x;
            Y = y;
            Z = z;
            _illuminantOberver = illuminantObserver;
        }

        /// <summary>
        /// Two nulls are equal and a single null is not. ReferenceEquals avoids recursing into this
        /// operator. Components compare exactly, with no tolerance.
        /// </summary>
        public static bool operator ==(CIEXyz item1, CIEXyz item2)
        {
            if (ReferenceEquals(item1, null) || ReferenceEquals(item2, null))
                return ReferenceEquals(item1, null) && ReferenceEquals(item2, null);
            return (item1.X == item2.X && item1.Y == item2.Y && item1.Z == item2.Z);
        }
        
        public static bool operator !=(CIEXyz item1, CIEXyz item2)
        {
            if (ReferenceEquals(item1, null) || ReferenceEquals(item2, null))
                return !(ReferenceEquals(item1, null) && ReferenceEquals(item2, null));
            return (item1.X != item2.X || item1.Y != item2.Y || item1.Z != item2.Z);
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        
        public override bool Equals(object obj) 
        {
            //Check for null and compare run-time types.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return (this == (CIEXyz)obj);
        }
        
        public override int GetHashCode()
        {
            // XOR of the component hashes keeps equal values hashing equally, but permuted values
            // such as (1,2,3) and (3,2,1) collide.
            return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        }
    }
}
