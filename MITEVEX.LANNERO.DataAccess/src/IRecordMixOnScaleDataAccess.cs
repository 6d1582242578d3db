/*
 * Declares the lookups used when recording a mix on a scale. They cover user and painter names, an
 * undercoat/clearcoat header and vehicle parts. They also cover refinish-hours factors, VOC
 * management switches with their category lists, and refinish-hours settings for an roNumber.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.Formula.Usage;
using MITEVEX.LANNERO.Domain.User;
using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IRecordMixOnScaleDataAccess
    {
        String GetUserName(Guid userId);
        List<Painter> GetPainters(int mixAccountID);
        Domain.Formula.FormulaHeader GetUndercoatClearcoatHeader(int ratioId, int applicationId);
        List<VehiclePart> GetVehiclePartList();
        bool IsRefinishHoursSettingEnabledForCategory(Guid userId, string categoryCode);

        /// <summary>
        /// Refinish hours draw on a per-category default conversion factor and a per-user
        /// adjustment factor, both decimals keyed by categoryCode.
        /// </summary>
        decimal GetRefinishHoursCategoryDefaultConversionFactor(string categoryCode);
        decimal GetRefinishHoursCategoryUserAdjustmentFactor(Guid userId, string categoryCode);
        /// <summary>
        /// The three specific VOC checks below match by name the three list methods that follow,
        /// all keyed by user and application.
        /// </summary>
        bool IsVocManagementEnabled(Guid userId, int applicationID);
        bool IsVocProductCategoryEnabled(Guid userId, int applicationID);
        bool IsVocVehicleCategoryEnabled(Guid userId, int applicationID);
        bool IsVocSprayBoothEnabled(Guid userId, int applicationID);
        List<VocManagementCategory> GetVocSprayBoothList(Guid userId, int applicationID);
        List<VocManagementCategory> GetVocProductCategoryList(Guid userId, int applicationID);
        List<VocManagementCategory> GetVocVehicleCategoryList(Guid userId, int applicationID);
        /// <summary>
        /// Unlike the methods above, this one is keyed by roNumber and mixQueueId as well as the
        /// user.
        /// </summary>
        List<RefinishHoursForRoNumber> GetRefinishHoursSettingsForRoNumber(string roNumber, int mixQueueId, Guid userId);
    }
}
