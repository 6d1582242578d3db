/*
 * Loads and stores a user's product costs per application, lists container sizes and reads an
 * ingredient's weight per gallon. Each method creates its own database object and runs one stored
 * procedure. SaveProductCost is the write entry point: it routes to the internal add or update
 * method according to the cost's RecordExist flag. DeleteProductCosts likewise acts only on costs
 * flagged as existing. The caller supplies the converted cost, which is stored as productGalCost
 * next to the raw cost. GetConversionFactor returns the ingredient_gallon_weight value for a sales
 * number.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Preferences;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// this class is responsible to do all of the database stuffs for product cost management.
    /// </summary>
    public class ProductCostManagementDataAccess:IProductCostManagementDataAccess
    {
        /// <summary>
        /// Maps each row to a ProductCostManagement through its seven-argument constructor.
        /// product_cost is read as a decimal and the flag columns through Convert.ToBoolean. The
        /// list is empty when no rows come back.
        /// </summary>
        List<ProductCostManagement> IProductCostManagementDataAccess.GetProductCosts(Guid userId, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetProductCosts);
            db.AddInParameter(cmd, "P_userID", DbType.Guid, userId);
            db.AddInParameter(cmd, "P_applicationID", DbType.Int32, applicationId);

            var productCosts = new List<ProductCostManagement>();

            using (IDataReader r = db.ExecuteReader(cmd))
            {
                while (r.Read())
                {
                    productCosts.Add(new ProductCostManagement(r["product_id"].ToString(),
                        r["product_name"].ToString(), r["product_container_size"].ToString(),
                        Convert.ToDecimal(r["product_cost"]),Convert.ToBoolean(r["is_checked"]), Convert.ToBoolean(r["is_checked"]),
                        Convert.ToBoolean(r["is_additive"])));
                    
                }
            }
            return productCosts;
        }

        /// <summary>
        /// Builds the container size list from the product_id and product_name columns, using the
        /// two-argument ContainerSize constructor.
        /// </summary>
        List<ContainerSize> IProductCostManagementDataAccess.GetContainerSizes(Guid userId, int applicationId)
        {
            var listOfContainerSizes = new List<ContainerSize>();

            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetProductContainerSizes);
            db.AddInParameter(cmd, "P_userID", DbType.Guid, userId);
            db.AddInParameter(cmd, "P_applicationID", DbType.Int32, applicationId);
            using (IDataReader r = db.ExecuteReader(cmd))
            {
                while (r.Read())
                {
                    listOfContainerSizes.Add(new ContainerSize(r["product_id"].ToString(), r["product_name"].ToString()));
                }
            }
            return listOfContainerSizes;
        }
        /// <summary>
        /// Returns the first matching size, with volume_in_gallon parsed from its text as a decimal
        /// plus the density_required flag, or null when no row comes back.
        /// </summary>
        public ContainerSize GetContainerSizeById(int sizeId, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetProductContainerSizeById);
            db.AddInParameter(cmd, "p_size_id", DbType.Int32, sizeId);
            db.AddInParameter(cmd, "P_applicationID", DbType.Int32, applicationId);
            
            using (IDataReader r = db.ExecuteReader(cmd))
            {
                while (r.Read())
                {
                    return new ContainerSize(r["size_id"].ToString(), r["size_name"].ToString(),
                        Convert.ToDecimal(r["volume_in_gallon"].ToString()),
                        Convert.ToBoolean(r["density_required"]));
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts a cost row. ProductContainerSize goes through Convert.ToInt32, so a value of "5"
        /// is bound as 5, and a non-numeric string throws a FormatException before the command
        /// runs. productGalCost is bound alongside the raw ProductCost.
        /// </summary>
        internal void AddProductCosts(ProductCostManagement productCost, decimal productGalCost, Guid userId, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Settings.AddProductCost);

            db.AddInParameter(cmd, "p_productid", DbType.String, productCost.ProductNo);
            db.AddInParameter(cmd, "p_containerSize", DbType.Int32, Convert.ToInt32(productCost.ProductContainerSize));
            db.AddInParameter(cmd, "p_productCost", DbType.Decimal, productCost.ProductCost);
            db.AddInParameter(cmd, "p_isAdditive", DbType.Boolean, productCost.IsAdditive);
            db.AddInParameter(cmd, "p_userid", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationId);
            db.AddInParameter(cmd, "p_productGalCost", DbType.Decimal, productGalCost);

            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Binds the same parameters as AddProductCosts except the additive flag, which is not
        /// passed on update.
        /// </summary>
        internal void UpdateProductCosts(ProductCostManagement productCost, decimal productGalCost, Guid userId, int applicationId)
        {

            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Settings.UpdateProductCost);

            db.AddInParameter(cmd, "p_productid", DbType.String, productCost.ProductNo);
            db.AddInParameter(cmd, "p_containerSize", DbType.Int32, Convert.ToInt32(productCost.ProductContainerSize));
            db.AddInParameter(cmd, "p_productCost", DbType.Decimal, productCost.ProductCost);
            db.AddInParameter(cmd, "p_userid", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationId);
            db.AddInParameter(cmd, "p_productGalCost", DbType.Decimal, productGalCost);

            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// When RecordExist is false, the call returns without touching the database. Otherwise it
        /// deletes by product number, container size, user and application.
        /// </summary>
        void IProductCostManagementDataAccess.DeleteProductCosts(ProductCostManagement productCost, Guid userId, int applicationId)
        {
            if (productCost.RecordExist)
            {

                IDatabase db = DatabaseFactory.CreateDatabase();
                var cmd = db.GetStoredProcCommand(StoredProcedures.Settings.DeleteProductCost);

                db.AddInParameter(cmd, "p_productid", DbType.String, productCost.ProductNo);
                db.AddInParameter(cmd, "p_containerSize", DbType.Int32, Convert.ToInt32(productCost.ProductContainerSize));
                db.AddInParameter(cmd, "p_userid", DbType.Guid, userId);
                db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationId);

                db.ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Chooses the write by RecordExist: true updates the existing row and false inserts one.
        /// Either way, convertedCost becomes the productGalCost parameter.
        /// </summary>
        void IProductCostManagementDataAccess.SaveProductCost(ProductCostManagement productCost, Guid userId, int applicationId, decimal convertedCost)
        {
            if (productCost.RecordExist)
            {
                UpdateProductCosts(productCost, convertedCost, userId, applicationId);
            }
            else
            {
                AddProductCosts(productCost, convertedCost, userId, applicationId);
            }
        }

        /// <summary>
        /// Starts from 0, so an ingredient with no rows yields 0. If several rows come back, the
        /// last row's ingredient_gallon_weight wins, parsed from its text as a decimal.
        /// </summary>
        public decimal GetConversionFactor(string ingredientSalesNumber)
        {
            decimal conversionFactor = 0.0m;
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Scale.GetGalGramFactorByIngredient);
            db.AddInParameter(cmd, "p_ingredient_sales_number", DbType.String, ingredientSalesNumber);

            using (IDataReader r = db.ExecuteReader(cmd))
            {
                while (r.Read())
                {
                    //gram per gallon
                    conversionFactor = Convert.ToDecimal(r["ingredient_gallon_weight"].ToString());
                }
            }

            return conversionFactor;
        }
    }
}
