using System;
using System.Runtime.Serialization;

namespace MITEVEX.LANNERO.Domain.Formula
{
    /// <summary>
    /// Represents a Unit of Measurement.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnitOfMeasurement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitOfMeasurement"/> class.
        /// </summary>
        public UnitOfMeasurement() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitOfMeasurement"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="unitsPerGallon">The units per gallon.</param>
        public UnitOfMeasurement(string id, string name, decimal unitsPerGallon)
        {
            // The parameterless constructor leaves UnitsPerGallon at zero, which makes
            // ConvertFromGrams return zero until it is set.
            ID = id;
            Name = name;
            UnitsPerGallon = unitsPerGallon;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember]
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets the units per gallon.
        /// </summary>
        /// <value>The units per gallon.</value>
        [DataMember]
        public decimal UnitsPerGallon { get; set; }

        /// <summary>
        /// Gets the Name with the word "(s)" appended to the end of it.
        /// </summary>
        public string PluralizeName
        {
            get
            {
                // A null Name yields just "(s)" because string concatenation treats null as empty.
                return Name + "(s)";
            }
        }

        /// <summary>
        /// Converts grams weight into this unit of measurement.
        /// </summary>
        /// <param name="gramWeight">Weight in grams.</param>
        /// <returns>The Grams weight converted into this Unit of Measurement</returns>
        public decimal ConvertFromGrams(decimal gramWeight)
        {
            // The factor 0.0352739619 converts grams to ounces and dividing by 128 turns ounces
            // into gallons, so the result is gallons times UnitsPerGallon, e.g. 100 g with
            // UnitsPerGallon 128 gives about 3.527.
            return 0.0352739619M * gramWeight / 128 * UnitsPerGallon;
        }
    }
}
