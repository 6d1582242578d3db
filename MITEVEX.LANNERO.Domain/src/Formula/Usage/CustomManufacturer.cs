using System;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    /// <summary>
    /// Manufacturer with a custom flag. It is ordered by name so lists can be sorted.
    /// </summary>
    public class CustomManufacturer : Manufacturer, IComparable
    {
         private readonly bool _isCustomManufacturer;

         /// <summary>
         /// Initializes a new instance of the <see cref="CustomManufacturer"/> class.
         /// </summary>
         /// <param name="id">The id.</param>
         /// <param name="name">The name.</param>
         /// <param name="modelList">The list of Models.</param>
         public CustomManufacturer(string id, string name, List<Model> modelList, bool isCustomManufacturer)
             : base(id, name, modelList)
         {
             _isCustomManufacturer = isCustomManufacturer;
         }

        /// <summary>
        /// Gets a value indicating whether this manufacturer is custom manufacturer.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is custom manufacturer; otherwise, <c>false</c>.
        /// </value>
        public bool IsCustomManufacturer
        {
            get { return _isCustomManufacturer; }
        }
        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public Int32 CompareTo(Object obj)
        {
            // Case-sensitive, culture-aware comparison by name. A null obj or a different type
            // throws, and a null Name on this instance throws NullReferenceException.
            return Name.CompareTo(((CustomManufacturer)obj).Name);
        }
    }
}
