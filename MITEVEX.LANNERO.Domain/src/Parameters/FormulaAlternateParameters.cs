using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    /// <summary>
    /// Parameter object for looking up formula alternates. The parameterless constructor leaves
    /// every value at its default, with a null usage, ApplicationId 0 and Guid.Empty user.
    /// </summary>
    public class FormulaAlternateParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaAlternateParameters"/> class.
        /// </summary>
        public FormulaAlternateParameters()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaAlternateParameters"/> class.
        /// </summary>
        /// <param name="brandId">The brand id.</param>
        /// <param name="qualityCode">The quality code.</param>
        /// <param name="salesNumber">The sales number.</param>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="vehicleUsageParameters">The vehicle usage parameters.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="userId">The user id.</param>
        public FormulaAlternateParameters(string brandId, string qualityCode, string salesNumber, SearchType searchType,
                                          VehicleUsageParameters vehicleUsageParameters, int applicationId, Guid userId)
        {
            // Values are stored as given. Null and empty strings are not checked here.
            BrandId = brandId;
            QualityCode = qualityCode;
            SalesNumber = salesNumber;
            SearchType = searchType;
            VehicleUsageParameters = vehicleUsageParameters;
            ApplicationId = applicationId;
            UserId = userId;
        }

        #region Properties

        public string BrandId { get; set; }
        public string QualityCode { get; set; }
        public string SalesNumber { get; set; }
        public int ApplicationId { get; set; }
        public Guid UserId { get; set; }
        public SearchType SearchType { get; set; }
        public VehicleUsageParameters VehicleUsageParameters { get; set; }

        #endregion
    }
}
