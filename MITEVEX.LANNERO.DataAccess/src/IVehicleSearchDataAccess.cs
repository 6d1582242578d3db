/*
 * Declares the two parameterless vehicle search lookups for manufacturers and vehicle parts,
 * mirroring those in the common manufacturer and parts interfaces.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IVehicleSearchDataAccess
    {
        List<Manufacturer> GetManufacturers();
        List<VehiclePart> GetVehicleParts();
    }
}
