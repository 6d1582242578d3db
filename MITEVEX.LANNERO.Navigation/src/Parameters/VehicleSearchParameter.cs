using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Specifies the parameters for Vehicle Search.
    /// </summary>
    [Serializable]
    public class VehicleSearchParameter : ErrorMessageParameters
    {
        /// <summary>
        /// OEM Color Code
        /// </summary>
        public string OemColorCode { get; set; }

        /// <summary>
        /// Flag to suggest that search will be done using exterior code
        /// </summary>
        public bool SearchByExteriorCode { get; set; }

        /// <summary>
        /// Gets/Sets the ModelYear.
        /// </summary>
        public string ModelYear { get; set; }

        /// <summary>
        /// Gets/Sets the manufacturer code.
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// Gets/Sets the manufacturer name.
        /// </summary>
        public string ManufacturerName { get; set; }

        /// <summary>
        /// Gets/Sets the model.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Gets/Sets the model name.
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Gets/Sets the color name.
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// Gets/Sets the part.
        /// </summary>
        public string VehiclePart { get; set; }

        /// <summary>
        /// Gets/Sets the value to decide whether to show models or not.
        /// </summary>
        public bool ShowModels { get; set; }

        /// <summary>
        /// Gets/Sets RO Number.
        /// </summary>
        public string RONumber { get; set; }

        /// <summary>
        /// Initializing the VehicleSearchParameters.
        /// </summary>
        /// <param name="searchType">Gets/Sets the value of SearchType property.</param>
        /// <param name="oemColorCode">Gets/Sets color.</param>
        /// <param name="searchByExteriorCode">Gets/Sets search by exterior code</param>
        public VehicleSearchParameter(
            SearchType searchType,
            string oemColorCode,
            bool searchByExteriorCode,
            string modelYear,
            string manufacturer,
            string model,
            string colorName, 
            string vehiclePart,
            bool showModels,
            string roNumber)
            : base(searchType, string.Empty)
        {
            // The base receives string.Empty as its message, so no error text is carried by
            // default.
            OemColorCode = oemColorCode;
            SearchByExteriorCode = searchByExteriorCode;
            ModelYear = modelYear;
            Manufacturer = manufacturer;
            Model = model;
            // ManufacturerName and ModelName are not constructor arguments. Only the codes
            // Manufacturer and Model are set here.
            ColorName = colorName;
            VehiclePart = vehiclePart;
            // ShowModels has no default other than false, and only this overload lets the caller
            // set it.
            ShowModels = showModels;
            RONumber = roNumber;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="searchType">Gets/Sets the value of the Search Type.</param>
        /// <param name="oemColorCode">Gets/Sets color.</param>
        /// <param name="searchByExteriorCode">Gets/Sets search by exterior code</param>
        public VehicleSearchParameter(
            SearchType searchType,
            string oemColorCode,
            bool searchByExteriorCode)
            : base(searchType, string.Empty)
        {
            // Only the color code and the exterior-code flag are set. Year, manufacturer, model,
            // part and RO number stay null.
            OemColorCode = oemColorCode;
            SearchByExteriorCode = searchByExteriorCode;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public VehicleSearchParameter() { }
    }
}
