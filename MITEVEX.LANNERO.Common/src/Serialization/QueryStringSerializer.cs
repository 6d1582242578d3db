using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;

namespace MITEVEX.LANNERO.Common.Serialization
{
    /// <summary>
    /// Writes the public readable properties of an object as "key=value&amp;key=value" (no leading
    /// "?"). Names and values are URL-encoded and formatted with the invariant culture. Null values
    /// and properties of complex types (lists, domain objects) are left out. Enums are written by
    /// name, or by number when the property carries [SerializeAsInt32]. A property hidden by one of
    /// the same name in a derived class is written once, from the derived class.
    /// </summary>
    public class QueryStringSerializer
    {
        public string Serialize(object value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            var pairs = new List<string>();
            var names = new HashSet<string>();
            var properties = value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .OrderByDescending(p => Depth(p.DeclaringType));
            foreach (var property in properties)
            {
                if (!names.Add(property.Name))
                    continue;
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (!IsSimple(type))
                    continue;
                var propertyValue = property.GetValue(value, null);
                if (propertyValue == null)
                    continue;

                string text;
                if (type.IsEnum && property.IsDefined(typeof(SerializeAsInt32Attribute), true))
                    text = Convert.ToInt32(propertyValue).ToString(CultureInfo.InvariantCulture);
                else if (propertyValue is IFormattable)
                    text = ((IFormattable)propertyValue).ToString(null, CultureInfo.InvariantCulture);
                else
                    text = propertyValue.ToString();
                pairs.Add(HttpUtility.UrlEncode(property.Name) + "=" + HttpUtility.UrlEncode(text));
            }
            return string.Join("&", pairs);
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(Guid) || type == typeof(DateTime);
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
                depth++;
            return depth;
        }
    }
}
