/*
 * Carries one described color difference: its signed delta, a text, the face name and an optional
 * id, as built and sorted by ColorSpaceHelper.DescribeColorDifference.
 */
using System;

namespace MITEVEX.Color.Common
{
    [Serializable]
    public class ColorDifferenceMessage
    {
        public double Delta { get; set; }

        public string Message { get; set; }

        public string Face { get; set; }

        public string Id { get; set; }

        public ColorDifferenceMessage(double delta, string message, string face)
        {
            Delta = delta;
            Message = message;
            Face = face;
        }

        public ColorDifferenceMessage(double delta, string message, string face, string id) : this(delta, message, face)
        {
            Id = id;
        }

        /// <summary>
        /// Joins message, face, delta and id with commas in that order; a null id gives an empty
        /// last field, and the delta is formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3}", Message, Face, Delta, Id);
        }
   }
}
