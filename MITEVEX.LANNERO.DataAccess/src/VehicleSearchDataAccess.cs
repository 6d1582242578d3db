using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.Common;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// Vehicle search lookups. Manufacturers are loaded without the culture, while vehicle parts
    /// are loaded for the culture given at construction.
    /// </summary>
    public class VehicleSearchDataAccess : IVehicleSearchDataAccess
    {
        #region Private variable

        /// <summary>
        /// Culture passed on to vehicle part lookups so part names come back in the caller's
        /// language.
        /// </summary>
        private string _culture;

        #endregion

        #region Constructors

        /// <summary>
        /// The culture is stored as given; it isn't validated or defaulted here, so a null or empty
        /// value reaches VehiclePartsDataAccess unchanged.
        /// </summary>
        public VehicleSearchDataAccess(string culture)
        {
            _culture = culture;
        }
        #endregion

        /// <summary>
        /// Getting List of Manufacturers that contain year, make, model and 
        /// start mixdate.
        /// </summary>
        /// <returns>Manufacturer list</returns>
        List<Manufacturer> IVehicleSearchDataAccess.GetManufacturers()
        {
            // A new data access object is created on every call, so nothing is cached between
            // calls.
            IManufacturerDataAccess manufacturerDataAccess = new ManufacturerDataAccess();
            var manufacturers = manufacturerDataAccess.GetManufacturers();

            return manufacturers;
        }

        /// <summary>
        /// Getting list of vehicle parts.
        /// </summary>
        /// <returns>List of vehicle parts</returns>
        List<VehiclePart> IVehicleSearchDataAccess.GetVehicleParts()
        {
            // Unlike the manufacturer lookup, parts depend on the culture, so this instance is
            // built from the stored value on each call.
            VehiclePartsDataAccess vehiclePartsDataAccess = new VehiclePartsDataAccess(_culture);

            return vehiclePartsDataAccess.GetVehicleParts();
        }
    }
}
