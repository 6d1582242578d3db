/*
 * Declares a parameterless lookup that returns a list of vehicle parts.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.DataAccess.Common
{
    public interface IVehiclePartsDataAccess
    {
        List<VehiclePart> GetVehicleParts();
    }
}
