/*
 * Declares the manufacturer and model lookups, each returning a list of domain objects.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.DataAccess.Common
{
    public interface IManufacturerDataAccess
    {
        List<Manufacturer> GetManufacturers();
        /// <summary>
        /// This overload narrows the list by a year range passed as strings and by an int
        /// application id.
        /// </summary>
        List<Manufacturer> GetManufacturers(string beginningYear, string endingYear, int appId);
        List<Model> GetModelsForManufacturer(int divisionCode);
    }
}
