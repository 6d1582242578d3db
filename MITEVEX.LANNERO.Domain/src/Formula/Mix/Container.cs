using MITEVEX.LANNERO.Common;
using System;
using System.Runtime.Serialization;

namespace MITEVEX.LANNERO.Domain.Formula.Mix
{
    /// <summary>
    /// Serialized through DataContract, so only the members marked DataMember travel.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Container
    {
        /// <summary>
        /// ConversionFactor is the container volume in gallons. For example, 0.5 is half a gallon.
        /// </summary>
        public Container(string containerId, string unitId, decimal conversionFactor)
        {
            ContainerId = containerId;
            UnitId = unitId;
            ConversionFactor = conversionFactor;

        }

        public Container() { }

        /// <summary>
        /// Stores Unit type from Unit  table
        /// </summary>
       [DataMember]
        public string UnitId { get; set; }

        /// <summary>
        /// Stores id from Containers table
        /// </summary>
        [DataMember]
        public string ContainerId { get; set; }

        /// <summary>
        /// Stores the volume of the contianer in standard gallons
        /// (i.e. A 0.5 value is 1/2 of a gallon, a 1.25 value is one and a quarter gallons
        /// </summary>
        [DataMember]
        public decimal ConversionFactor { get; set; }
    }
}
