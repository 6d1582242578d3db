/*
 * Declares a single lookup that returns manufacturers with their color codes for a rexNumber, a
 * customAlternateNumber and an appId, which is a string here.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.DataAccess.Common
{
    public interface IManufacturerWithColorCodesDataAccess
    {
        List<ManufacturerWithColorCodes> GetManufacturers(string rexNumber, int customAlternateNumber, string appId);
    }
}
