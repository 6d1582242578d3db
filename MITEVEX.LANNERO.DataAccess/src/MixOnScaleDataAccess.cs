 /*
  * Reads, inserts and updates items of the scale's mix queue through stored procedures in
  * StoredProcedures.Scale. GetMix binds the queue and application IDs and hands the command to
  * GetMixQueInfo, which maps the first returned row into a Mix. AddMix and UpdateMix copy the
  * fields of a Mix into named input parameters, leaving out several optional ones when their
  * string values are empty, and then run the procedure without reading any result. No method keeps
  * state between calls; each one creates its own database from DatabaseFactory.
  */
 using System.Data; using MITEVEX.LANNERO.DataAccess.DataProvider; using MITEVEX.LANNERO.Domain.Formula.Mix; using MITEVEX.LANNERO.Navigation; using System;
using MITEVEX.LANNERO.Common;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;


namespace MITEVEX.LANNERO.DataAccess
{
    public class MixOnScaleDataAccess : RecordMixOnScaleDataAccessBase, IMixOnScaleDataAccess
    {
        /// <summary>
        /// The culture is passed only to the base class; none of the methods in this class read it.
        /// </summary>
        public MixOnScaleDataAccess(string culture) : base(culture) { }
        /// <summary>
        /// This Method returns the Mix details from MIXQUEUE, UNIT OF MEASURE,CONTAINER catche table
        /// </summary>
        /// <param name="mixQueueID">Mix Queue ID</param>
        /// <param name="applicationID">Application ID</param>
        /// <returns>Mix Object</returns>
        Domain.Formula.Mix.Mix IMixOnScaleDataAccess.GetMix(int mixQueueID, int applicationID)
        {
            // This is an explicit interface implementation, so it can be reached only through
            // IMixOnScaleDataAccess, unlike the public AddMix and UpdateMix.
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(
                StoredProcedures.Scale.GetMixQueueItem);

            database.AddInParameter(command, "p_mix_que_id", DbType.Int32, mixQueueID);
            database.AddInParameter(command, "p_application_id", DbType.Int32, applicationID);

            // GetMixQueInfo executes the command and disposes the reader; it either returns a Mix
            // or throws, and never returns null.
            return GetMixQueInfo(database, command);
        }

               /// <summary>
               /// Maps the first row of the reader to a Mix and returns at once, so any further
               /// rows are ignored; the using block still disposes the reader on that early return.
               /// </summary>
               private static Domain.Formula.Mix.Mix GetMixQueInfo(IDatabase db, IDbCommand command)
        {
            using (var reader = db.ExecuteReader(command))
            {
                while (reader.Read())
                {
                 // The Mix constructor takes positional arguments, so their order here must match
                 // it exactly; two of them are fixed to string.Empty rather than read from a
                 // column. String columns go through ToString, so a DBNull value becomes an empty
                 // string. Columns passed to Convert.ToInt32, ToDecimal or ToBoolean throw
                 // InvalidCastException on DBNull. spectral_id is converted from its string form,
                 // so a DBNull there becomes "" and Convert.ToInt32 throws FormatException.
                 return new Domain.Formula.Mix.Mix(Convert.ToInt32(reader["mix_que_id"]),
                                                      Convert.ToInt32(reader["que_sequence"]),
                                                      Convert.ToInt32(reader["mix_account_id"]),
                                                      reader["date_created"].ToString(),
                                                      reader["unique_formula_number"].ToString(),
                                                      reader["alt_no"].ToString(),
                                                      reader["label_id"].ToString(),
                                                      reader["brd_id"].ToString(),
                                                      reader["ql_cd"].ToString(),
                                                      reader["formula_number"].ToString(),
                                                      reader["sls_no"].ToString(),
                                                      Domain.Formula.Ratio.ConvertRatioIdToInt32(reader["ratio_id"]),
                                                      Convert.ToDecimal(reader["mix_quantity"]),
                                                      reader["uom_code"].ToString(),
                                                      reader["container_code"].ToString(),
                                                      reader["manufacturer"].ToString(),
                                                      string.Empty,
                                                      reader["mfg_code"].ToString(),
                                                      reader["ro_number"].ToString(),
                                                      reader["repair_customer_name"].ToString(),
                                                      reader["label_message1"].ToString(),
                                                      reader["label_message2"].ToString(),
                                                      reader["label_message3"].ToString(),
                                                      reader["label_message4"].ToString(),
                                                      reader["label_message5"].ToString(),
                                                      reader["label_message6"].ToString(),
                                                      Convert.ToBoolean(reader["remove_after_success"]),
                                                      reader["product_type"].ToString(),
                                                      reader["voc_spray_booth_id"].ToString(),
                                                      reader["voc_vehicle_category_id"].ToString(),
                                                      reader["voc_product_category_id"].ToString(),
                                                      reader["mfg_model"].ToString(),
                                                      reader["vin_code"].ToString(),
                                                      reader["vehicle_part"].ToString(),
                                                      reader["category_code"].ToString(),
                                                      Convert.ToBoolean(reader["print_label"]),
                                                      Convert.ToInt32(reader["label_copies"]),
                                                      reader["rh_refinish_hours"].ToString().AsNullableDecimal(),
                                                      string.Empty,
                                                      Convert.ToBoolean(reader["custom_mfg_indicator"]),
                                                      Convert.ToInt32(reader["spectral_id"].ToString()));
                }
            }

            // This is reached only when the reader yields no row, so a missing queue item surfaces
            // as a NullReferenceException rather than a null return, and callers of GetMix need to
            // expect it.
            throw new NullReferenceException();
        }

        /// <summary>
        /// this method sends the mix details to the stored procedure to update the active mix queue
        /// </summary>
        /// <param name="mix"></param>
        /// <param name="mixAccountId"></param>
        public void AddMix(Domain.Formula.Mix.Mix mix, int mixAccountId)
        {
            // Each call builds a fresh database and command; nothing is shared with GetMix or
            // UpdateMix.
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(
                StoredProcedures.Scale.AddMixQueueItem);

            database.AddInParameter(command, "p_mix_que_id", DbType.Int32, mix.MixQueueID);
            // A new GUID string is generated on every call, so adding the same Mix twice sends two
            // different p_guid values.
            database.AddInParameter(command, "p_guid", DbType.String, Guid.NewGuid().ToString());
            // Most string fields pass through ToNullSafeString before binding. The label messages,
            // refinish category code and color name below are bound as they are.
            database.AddInParameter(command, "p_unique_formula_number", DbType.Int32, mix.Ufn.ToDbTypeInt32());
            database.AddInParameter(command, "p_sls_no", DbType.String, mix.SalesNumber.ToNullSafeString());
            database.AddInParameter(command, "p_ql_cd", DbType.String, mix.QualityID.ToNullSafeString());
            database.AddInParameter(command, "p_mix_uom", DbType.String, mix.UnitOfMeasure.ToNullSafeString());
            database.AddInParameter(command, "p_mix_quantity", DbType.Decimal, mix.MixQuantity);
            // The account ID comes from the mixAccountId argument, not from the Mix; UpdateMix
            // does the same.
            database.AddInParameter(command, "p_mix_account_id", DbType.Int32, mixAccountId);
            database.AddInParameter(command, "p_mfg_code", DbType.String, mix.MfgColorCode.ToNullSafeString());
            database.AddInParameter(command, "p_mfg_id", DbType.String, mix.ManufacturerID.ToNullSafeString());
            database.AddInParameter(command, "p_mfg_model", DbType.String, mix.ModelID.ToNullSafeString());
            database.AddInParameter(command, "p_vin_code", DbType.String, mix.VinCode.ToNullSafeString());
            database.AddInParameter(command, "p_vehicle_part", DbType.String, mix.VehiclePartID.ToNullSafeString());
            database.AddInParameter(command, "p_container_uom", DbType.String, mix.Container.ToNullSafeString());
            database.AddInParameter(command, "p_brd_id", DbType.String, mix.BrandID.ToNullSafeString());
            database.AddInParameter(command, "p_alt_no", DbType.String, mix.AlternateNumber.ToNullSafeString());
            database.AddInParameter(command, "p_prd_typ", DbType.String, mix.ProductType.ToNullSafeString());
            database.AddInParameter(command, "p_category_code", DbType.String, mix.CategoryCode.ToNullSafeString());
            database.AddInParameter(command, "p_label_id", DbType.String, mix.PaintLabelID.ToNullSafeString());
            database.AddInParameter(command, "p_ratio_id", DbType.Int32, mix.RatioID);
            database.AddInParameter(command, "p_ro_number", DbType.String, mix.RONumber.ToNullSafeString());
            database.AddInParameter(command, "p_label_message1", DbType.String, mix.LabelMessage1);
            database.AddInParameter(command, "p_label_message2", DbType.String, mix.LabelMessage2);
            database.AddInParameter(command, "p_label_message3", DbType.String, mix.LabelMessage3);
            database.AddInParameter(command, "p_label_message4", DbType.String, mix.LabelMessage4);
            database.AddInParameter(command, "p_label_message5", DbType.String, mix.LabelMessage5);
            database.AddInParameter(command, "p_label_message6", DbType.String, mix.LabelMessage6);
            database.AddInParameter(command, "p_repair_customer_name", DbType.String, mix.RepairCustomerName.ToNullSafeString());
            database.AddInParameter(command, "p_remove_after_success", DbType.Boolean, mix.RemoveAfterSuccessfulMix);
            database.AddInParameter(command, "p_print_label", DbType.Boolean, mix.PrintLabel);
            database.AddInParameter(command, "p_label_copies", DbType.Int32, mix.LabelCopies);
            // The custom-manufacturer flag is sent only when a manufacturer ID is present. With a
            // null or empty ManufacturerID the parameter is left out of the command altogether,
            // not sent as false.
            if (!string.IsNullOrEmpty(mix.ManufacturerID))//Adding if available
            {
                database.AddInParameter(command, "p_custom_mfg_indicator", DbType.Boolean, mix.IsCustomManufacturer);
            }

            //Checking if value is available or not before adding
            if (!string.IsNullOrEmpty(mix.VocSprayBoothID))
            {
                // The ID is a string bound with DbType.Int32. A null or empty value never reaches
                // this call, so the command then carries no p_voc_spray_booth_id at all.
                database.AddInParameter(command, "p_voc_spray_booth_id", DbType.Int32, mix.VocSprayBoothID);
            }

            //Checking if value is available or not before adding
            if (!string.IsNullOrEmpty(mix.VocVehicleCategoryID))
            {
                // The vehicle category follows the same rule: it is included only when non-empty
                // and is bound as Int32.
                database.AddInParameter(command, "p_voc_vehicle_category_id", DbType.Int32, mix.VocVehicleCategoryID);
            }

            //Checking if value is available or not before adding
            if (!string.IsNullOrEmpty(mix.VocProductCategoryID))
            {
                // The product category follows the same rule again, so the command can end up with
                // anywhere from none to all three VOC parameters.
                database.AddInParameter(command, "p_voc_product_category_id", DbType.Int32, mix.VocProductCategoryID);
            }

            // RefinishHours and the refinish category code are always bound, even when the
            // optional parameters above were left out.
            database.AddInParameter(command, "p_rh_refinish_hours", DbType.Decimal, mix.RefinishHours);
            database.AddInParameter(command, "p_rh_category_code", DbType.String, mix.RefinishHoursCategoryCode);

            // Of these two, UpdateMix binds only ColorName; SpectralId is sent only when a mix is
            // added.
            database.AddInParameter(command, "p_spectral_id", DbType.Int32, mix.SpectralId);
            database.AddInParameter(command, "p_color_name", DbType.String, mix.ColorName);

            // This is set after all parameters are added. Because up to four of them are optional,
            // their number and position vary between calls, and the command is marked to match
            // each value by its p_ name.
            command.BindByName = true;

            // Runs the insert; no result is read, and any database error propagates to the caller.
            database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// this method sends the mix details to the stored procedure to update the currently active mix
        /// </summary>
        /// <param name="mix"></param>
        /// <param name="mixAccountId"></param>
        public void UpdateMix(Domain.Formula.Mix.Mix mix, int mixAccountId)
        {
            // Sends only the editable fields of an existing queue item, located by p_mix_que_id.
            // Identifying fields such as the unique formula number, brand, quality, sales number,
            // alternate number, ratio, GUID and spectral ID are not bound here.
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(
                StoredProcedures.Scale.UpdateMixQueueItem);

            database.AddInParameter(command, "p_mix_que_id", DbType.Int32, mix.MixQueueID);
            // Unlike AddMix, string fields here are bound directly, without ToNullSafeString.
            database.AddInParameter(command, "p_mix_uom", DbType.String, mix.UnitOfMeasure);
            database.AddInParameter(command, "p_mix_quantity", DbType.Decimal, mix.MixQuantity);
            database.AddInParameter(command, "p_mix_account_id", DbType.Int32, mixAccountId);
            database.AddInParameter(command, "p_mfg_code", DbType.String, mix.MfgColorCode);
            database.AddInParameter(command, "p_mfg_id", DbType.String, mix.ManufacturerID);
            database.AddInParameter(command, "p_mfg_model", DbType.String, mix.ModelID);
            database.AddInParameter(command, "p_vin_code", DbType.String, mix.VinCode);
            database.AddInParameter(command, "p_vehicle_part", DbType.String, mix.VehiclePartID);
            database.AddInParameter(command, "p_container_uom", DbType.String, mix.Container);
            database.AddInParameter(command, "p_ro_number", DbType.String, mix.RONumber);
            database.AddInParameter(command, "p_label_message1", DbType.String, mix.LabelMessage1);
            database.AddInParameter(command, "p_label_message2", DbType.String, mix.LabelMessage2);
            database.AddInParameter(command, "p_label_message3", DbType.String, mix.LabelMessage3);
            database.AddInParameter(command, "p_label_message4", DbType.String, mix.LabelMessage4);
            database.AddInParameter(command, "p_label_message5", DbType.String, mix.LabelMessage5);
            database.AddInParameter(command, "p_label_message6", DbType.String, mix.LabelMessage6);
            database.AddInParameter(command, "p_repair_customer_name", DbType.String, mix.RepairCustomerName);
            database.AddInParameter(command, "p_remove_after_success", DbType.Boolean, mix.RemoveAfterSuccessfulMix);
            database.AddInParameter(command, "p_print_label", DbType.Boolean, mix.PrintLabel);
            database.AddInParameter(command, "p_label_copies", DbType.Int32, mix.LabelCopies);
            // The same optional-parameter rules as AddMix apply: the custom-manufacturer flag and
            // the three VOC IDs are added only when their strings are non-empty.
            if (!string.IsNullOrEmpty(mix.ManufacturerID))//Adding if available
            {
                database.AddInParameter(command, "p_custom_mfg_indicator", DbType.Boolean, mix.IsCustomManufacturer);
            }

            //Checking if value is available or not before adding
            if (!string.IsNullOrEmpty(mix.VocSprayBoothID))
            {
                database.AddInParameter(command, "p_voc_spray_booth_id", DbType.Int32, mix.VocSprayBoothID);
            }

            //Checking if value is available or not before adding
            if (!string.IsNullOrEmpty(mix.VocVehicleCategoryID))
            {
                database.AddInParameter(command, "p_voc_vehicle_category_id", DbType.Int32, mix.VocVehicleCategoryID);
            }

            //Checking if value is available or not before adding
            if (!string.IsNullOrEmpty(mix.VocProductCategoryID))
            {
                database.AddInParameter(command, "p_voc_product_category_id", DbType.Int32, mix.VocProductCategoryID);
            }

            database.AddInParameter(command, "p_rh_refinish_hours", DbType.Decimal, mix.RefinishHours);
            database.AddInParameter(command, "p_rh_category_code", DbType.String, mix.RefinishHoursCategoryCode);
            database.AddInParameter(command, "p_color_name", DbType.String, mix.ColorName);
            // This must come after the last AddInParameter and before execution, for the same
            // reason as in AddMix.
            command.BindByName = true;

            database.ExecuteNonQuery(command);
        }
    }
}
