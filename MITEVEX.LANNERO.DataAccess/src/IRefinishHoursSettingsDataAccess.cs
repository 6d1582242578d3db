/*
 * Declares reading and saving a user's refinish-hours settings list, plus reading and toggling
 * that user's enabled flag.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Preferences;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IRefinishHoursSettingsDataAccess
    {
        List<RefinishHoursSettings> GetRefinishHourSettings(Guid userId);
        /// <summary>
        /// Saves the whole list in one call and returns an int.
        /// </summary>
        int SaveSettings(List<RefinishHoursSettings> settings, Guid userId);
        bool IsSettingEnabled(Guid userId);
        void UpdateEnabledSetting(Guid userId, bool enabled);
    }
}
