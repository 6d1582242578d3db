/*
 * Declares product cost and container size operations, scoped by user and application id.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Preferences;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IProductCostManagementDataAccess
    {
        List<ProductCostManagement> GetProductCosts(Guid userId, int applicationId);
        /// <summary>
        /// conversionFactor is a decimal, the same type that GetConversionFactor returns for an
        /// ingredientSalesNumber.
        /// </summary>
        void SaveProductCost(ProductCostManagement productCost, Guid userId, int applicationId, decimal conversionFactor);
        void DeleteProductCosts(ProductCostManagement productCost, Guid userId, int applicationId);
        List<ContainerSize> GetContainerSizes(Guid userId, int applicationId);
        /// <summary>
        /// Unlike GetContainerSizes, this lookup takes no userId, only the size id and the
        /// application.
        /// </summary>
        ContainerSize GetContainerSizeById(int sizeId, int applicationId);
        decimal GetConversionFactor(string ingredientSalesNumber);
    }
}
