/*
 * Stores a colour whose three components are always clamped to 0–255, both in the constructor and
 * in each setter.
 */
using System;
using System.ComponentModel;
namespace MITEVEX.Color.Common.Model
{
    [Serializable]
    public struct RGB
    {
        /// <summary>
        /// Empty is the default value with all components zero, so it equals RGB(0,0,0).
        /// </summary>
        public static readonly RGB Empty;
        
        [Description("Blue component.")]
        public int Blue { get { return this.blue; } set { this.blue = value > 255 ? 255 : value < 0 ? 0 : value;} }
        [Description("Green component.")]
        public int Green { get { return this.green; } set {this.green = value > 255 ? 255 : value < 0 ? 0 : value;} }
        [Description("Red component.")]
        public int Red { get{ return this.red;} set { this.red = value > 255 ? 255 : value < 0 ? 0 : value;} }
        
        private int blue;
        private int green;
        private int red;
        
        public RGB(int R, int G, int B)
        {
            red = R > 255 ? 255 : R < 0 ? 0 : R;
            green = G > 255 ? 255 : G < 0 ? 0 : G;
            blue = B > 255 ? 255 : B < 0 ? 0 : B;
        }

        /// <summary>
        /// Compares the clamped components, so RGB(300,0,0) equals RGB(255,0,0).
        /// </summary>
        public static bool operator ==(RGB item1, RGB item2)
        {
            return item1.Red == item2.Red && item1.Green == item2.Green && item1.Blue == item2.Blue ? true : false;
        }

        public static bool operator !=(RGB item1, RGB item2)
        {
            return item1.Red != item2.Red || item1.Green != item2.Green || item1.Blue != item2.Blue ? true : false;
        }

        public override bool Equals(object obj)
        {
            // check null and compare type
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return (this == (RGB)obj);
        }


        /// <summary>
        /// Equal colours hash equally, but colours with swapped channels such as (10,20,30) and
        /// (30,20,10) collide.
        /// </summary>
        public override int GetHashCode()
        {
            return Red.GetHashCode() ^ Green.GetHashCode() ^ Blue.GetHashCode();
        }
    }
}
