/*
 * QualitySearchParameters bundles the criteria for a search: brand and quality codes, vehicle
 * codes, part, fleet, competitor data, search type, vehicle usage, application and user. Every
 * property has a public setter. The parameterized constructors chain down to the fourteen-argument
 * one, filling unused text criteria with empty strings and VehicleUsageParameters with null.
 */
using MITEVEX.LANNERO.Common.Constants;
using System;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class QualitySearchParameters
    {
        /// <summary>
        /// Leaves all strings and VehicleUsageParameters null, ApplicationId at 0, UserId at
        /// Guid.Empty and SearchType at its enum's zero value, unlike the other constructors, which
        /// use empty strings.
        /// </summary>
        public QualitySearchParameters() { }

        /// <summary>
        /// Chains with empty brand and quality codes, so only the search type, application and user
        /// are set.
        /// </summary>
        public QualitySearchParameters(SearchType searchType, int applicationId, Guid userId,string formulaNumber)
            : this("", "", searchType, applicationId, userId)
        {
            
        }

        public QualitySearchParameters(string brandId, string qualityCode, SearchType searchType,
                                       int applicationId, Guid userId)
            : this(brandId, qualityCode, "", "", "", "", "", searchType, null, applicationId, userId, "", "", "")
        {

        }

        /// <summary>
        /// The full constructor has no parameter for the competitor color name, so it is set here
        /// after chaining; it stays null with every other constructor.
        /// </summary>
        public QualitySearchParameters(SearchType searchType, int applicationId, Guid userId, string competitorName, string competitorNumber, string competitorColorName)
            : this("", "", "", "", "", "", "", searchType, null, applicationId, userId, "", competitorName, competitorNumber)
        {
            CompetitorColorName = competitorColorName;
        }

        public QualitySearchParameters(string brandId, string qualityCode, string divisionCode, string modelCode,
                                       string exteriorCode, string accentCode, string vehiclePartID, SearchType searchType, 
                                       VehicleUsageParameters vehicleUsageParameters, int applicationId, Guid userId,
                                       string fleetCode, string competitorName, string competitorNumber)
        {
            BrandId = brandId;
            QualityCode = qualityCode;
            DivisionCode = divisionCode;
            ModelCode = modelCode;
            ExteriorCode = exteriorCode;
            AccentCode = accentCode;
            VehiclePartID = vehiclePartID;
            SearchType = searchType;
            VehicleUsageParameters = vehicleUsageParameters;
            ApplicationId = applicationId;
            UserId = userId;
            FleetCode = fleetCode;
            CompetitorName = competitorName;
            CompetitorNumber = competitorNumber;
        }

        public string BrandId { get; set; }
        public string QualityCode { get; set; }
        public string DivisionCode { get; set; }
        public string ModelCode { get; set; }
        public string ExteriorCode { get; set; }
        public string AccentCode { get; set; }
        public string VehiclePartID { get; set; }
        public int ApplicationId { get; set; }
        public Guid UserId { get; set; }
        public SearchType SearchType { get; set; }
        public VehicleUsageParameters VehicleUsageParameters { get; set; }
        public string FleetCode { get; set; }
        public string CompetitorName { get; set; }
        public string CompetitorNumber { get; set; }
        public string CompetitorColorName { get; set; }
    }
}
