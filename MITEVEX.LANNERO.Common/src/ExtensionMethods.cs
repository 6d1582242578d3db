namespace MITEVEX.LANNERO.Common
{
    using MITEVEX.Color.Common;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;

    public static class ExtensionMethods
    {

        #region Nullable<Guid>
        /// <summary>
        /// Convert <see cref="Guid"/> to Nullable Guid if Guid is Guid.Empty than return NULL.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Guid? AsNullableGuid(this Guid value)
        {
            // Guid.Empty means "no identifier", so it maps to null.
            if (value == Guid.Empty)
                return null;
            return value;
        }
        #endregion

        #region AsNullableInt
        /// <summary>
        /// Converts string literal to nullable <see cref="int"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// if <paramref name="value"/> is <see langword="null"/> or can not be converted than <see langword="null"/> is returned.
        /// </para>
        /// </remarks>
        /// <param name="value">string to convert</param>
        /// <returns>result of conversion or <see langword="null"/> on unsuccessful convertion.</returns>
        public static int? AsNullableInt(this string value)
        {
            int intValue;
            // A null, empty or out-of-range string makes TryParse fail, and the method then
            // returns null.
            if (int.TryParse(value, out intValue))
                return intValue;
            return null;
        }
        #endregion

        #region AsNullableDecimal
        /// <summary>
        /// Converts string literal to nullable <see cref="decimal"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// if <paramref name="value"/> is <see langword="null"/> or can not be converted than <see langword="null"/> is returned.
        /// </para>
        /// </remarks>
        /// <param name="value">string to convert</param>
        /// <returns>result of conversion or <see langword="null"/> on unsuccessful convertion.</returns>
        public static decimal? AsNullableDecimal(this string value)
        {
            decimal decimalValue;
            if (decimal.TryParse(value, out decimalValue))
                return decimalValue;
            return null;
        }
        #endregion

        #region TryParseToInt32
        /// <summary>
        /// Converts string literal to <see cref="int"/> or if unable to convert returns <paramref name="defaultValue"/>.
        /// </summary>
        /// <param name="value">string to convert.</param>
        /// <param name="defaultValue">_default value to return on unsuccessful conversion.</param>
        /// <returns>result of conversion.</returns>
        public static int TryParseToInt32(this string value, int defaultValue)
        {
            int returnValue;
            if (!int.TryParse(value, out returnValue))
                returnValue = defaultValue;
            return returnValue;
        }
        #endregion
        #region TryParseToInt32
        /// <summary>
        /// Converts string literal to <see cref="int"/> or if unable to convert <see langword="0"/> is returned.
        /// </summary>
        /// <remarks>
        /// <para>
        /// uses default value as 0 if unable to convert.
        /// </para>
        /// </remarks>
        /// <param name="value">string to convert.</param>
        /// <returns>result of conversion.</returns>
        public static int TryParseToInt32(this string value)
        {
            // The fallback value is 0.
            return TryParseToInt32(value, default(int));
        }
        #endregion

        #region TryParseToDecimal
        /// <summary>
        /// Converts string literal to <see cref="decimal"/> or if unable to convert returns <paramref name="defaultValue"/>.
        /// </summary>
        /// <param name="value">string to convert.</param>
        /// <param name="defaultValue">_default value to return on unsuccessful conversion.</param>
        /// <returns>result of conversion.</returns>
        public static decimal TryParseToDecimal(this string value, decimal defaultValue)
        {
            decimal returnValue;
            if (!decimal.TryParse(value, out returnValue))
                returnValue = defaultValue;
            return returnValue;
        }
        #endregion
        #region TryParseToDecimal
        /// <summary>
        /// Converts string literal to <see cref="decimal"/> or if unable to convert <see langword="0"/> is returned.
        /// </summary>
        /// <remarks>
        /// <para>
        /// uses default value as 0 if unable to convert.
        /// </para>
        /// </remarks>
        /// <param name="value">string to convert.</param>
        /// <returns>result of conversion.</returns>
        public static decimal TryParseToDecimal(this string value)
        {
            return TryParseToDecimal(value, default(decimal));
        }
        #endregion

        public static string SeriallizeToString(this List<Face> listOfFaces)
        {
            StringBuilder str = new StringBuilder();
            foreach (var i in listOfFaces)
            {
                // A "|" goes only between records, never before the first one.
                if (str.Length > 0)
                    str.Append("|");
                // Neither the name nor the id may contain "|" or ";", because those characters
                // split records and fields when the string is read back. The Lab values are
                // formatted with the current culture.
                str.AppendFormat("{0};{1};{2};{3};{4}", i.FaceName, i.Id, i.Lab.L.ToString(), i.Lab.A.ToString(), i.Lab.B.ToString());
            }
            // The string is encoded so it can be placed in a URL. For example, "Red;1;50;20;10"
            // becomes "Red%3b1%3b50%3b20%3b10". An empty list yields an empty string.
            return HttpUtility.UrlEncode(str.ToString());
        }
        /// <summary>
        /// Adds the faces to the existing list and does not clear it first, so calling this twice
        /// duplicates entries.
        /// </summary>
        public static void DeserializeFromString(this List<Face> faces, string stringOfFaces)
        {
            // Reverses the URL encoding, turning "+" back into a space and "%7c" back into "|",
            // before the text is split on the separators.
            var str = HttpUtility.UrlDecode(stringOfFaces);
            // RemoveEmptyEntries makes null-free empty input produce no faces instead of one
            // broken record.
            var parts = str.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in parts)
            {
                string[] inner = item.Split(';');
                Face face = new Face(new MITEVEX.Color.Common.Model.CIELab(Convert.ToDouble(inner[2]), Convert.ToDouble(inner[3]), Convert.ToDouble(inner[4])), inner[0], inner[1]);
                faces.Add(face);
            }
        }

        /// <summary>
        /// The text in the current UI culture, from the LocalizedResources resources; a text they
        /// do not hold comes back unchanged.
        /// </summary>
        public static string Translate(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return LocalizedConstants.Resources.GetString(value) ?? value;
        }
    }
}
