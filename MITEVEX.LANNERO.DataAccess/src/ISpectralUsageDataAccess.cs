/*
 * Declares a color code lookup by division and model, filtered by text, for an application.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface ISpectralUsageDataAccess
    {
        List<string> GetColorCodes(string divisionCode, string modelCode, string colorCodeFilterText, int applicationId);
    }
}
