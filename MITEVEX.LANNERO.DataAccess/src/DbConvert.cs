using System;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// This DbConvert class is responsible for null checking and handleing the default values
    /// during the db data access.
    /// </summary>
    public static class DbConvert
    {
        /// <summary>
        /// Converts the int to DBNull value
        /// </summary>
        /// <param name="value">The string to be converted to int</param>
        /// <param name="defaultValue">if the conversion fails</param>
        /// <returns></returns>
        public static object ToDbTypeInt32(string value, int defaultValue)
        {
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            int intValue;
            if (int.TryParse(value, out intValue))
            {
                return intValue;
            }

            return defaultValue;
        }

        /// <summary>
        /// To the db type int32.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static object ToDbTypeInt32(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return DBNull.Value;
            }

            int intValue;
            if (int.TryParse(value, out intValue))
            {
                return intValue;
            }

            return DBNull.Value;
        }

        /// <summary>
        /// To the db type int32.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns></returns>
        public static object ToDbTypeInt32(bool value)
        {
            // true becomes 1, false becomes 0.
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// To the db type boolean.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns></returns>
        public static object ToDbTypeBoolean(bool value)
        {
            // Returned as a char, 'Y' or 'N'.
            return value ? 'Y' : 'N';
        }

        /// <summary>
        /// An empty string is sent as DBNull as well as null.
        /// </summary>
        public static object ToNullSafeString(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return DBNull.Value;
            }

            return value;
        }
    }
}
