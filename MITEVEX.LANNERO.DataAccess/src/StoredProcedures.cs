/*
 * Holds the names of the database stored procedures that the data-access layer calls. Each name is
 * a string of the form prefix dot procedure. The outer struct and its nested structs carry no
 * instance data; they only group the names, so a caller writes a path such as
 * StoredProcedures.Search.GetModels and reads back the string. The grouping follows feature areas,
 * while the prefix inside each string names the database package, and the two do not always match.
 * Every value is a string literal, and nothing here opens a connection or runs a query.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// Declared as a struct that holds only nested types, so no instance is ever needed. A default
    /// instance would hold nothing, and every value is reached through static members.
    /// </summary>
    public struct StoredProcedures
    {
        /// <summary>
        /// Each field in this group is a separate procedure under the Activation prefix. The group
        /// covers the admin password reset, the license key, the application settings read and
        /// write, and the automated-login flag.
        /// </summary>
        public struct Activation
        {
            /// <summary>
            /// Static field initializers like this one run in the nested struct's type initializer,
            /// at or before the first read of any of its static fields. The string is therefore set
            /// before any caller can read it.
            /// </summary>
            public static readonly string ResetAdminPassword = "Activation.ResetAdminPassword";
            public static readonly string UpdateLicenseKey = "Activation.UpdateLicenseKey";
            public static readonly string GetApplicationSettings = "Activation.GetApplicationSettings";
            public static readonly string UpdateApplicationSettings = "Activation.UpdateApplicationSettings";
            public static readonly string UpdateIsLoginAutomated = "Activation.UpdateIsLoginAutomated";
        }

        /// <summary>
        /// Holds a single entry. Only the procedure name lives here; the parameter list is not
        /// described anywhere in this type, so the code that runs it has to match the procedure
        /// itself.
        /// </summary>
        public struct Authentication
        {
            public static readonly string ValidateUser = "Authentication.ValidateUser";
        }

        /// <summary>
        /// The nested type is named Error, but its one string uses the Error_PKG prefix.
        /// </summary>
        public struct Error
        {
            /// <summary>
            /// The procedure part uses an underscore, Log_Error, while the field is LogError. The
            /// database name cannot be built from the member name; this string is its only source.
            /// </summary>
            public static readonly string LogError = "Error_PKG.Log_Error";
        }

        /// <summary>
        /// Entries mix the prefixes Employee and EMPLOYEE, and the procedure parts mix word styles.
        /// Each string is passed on exactly as written, so editing its case changes the exact text
        /// given to the database.
        /// </summary>
        public struct Employee
        {
            /// <summary>
            /// Several strings in this group use shortened forms such as AddCustAccntEmp, while the
            /// field names spell the words out. Searching the database for a field name will not
            /// find the matching procedure; search for the string instead.
            /// </summary>
            public static readonly string AddCustomerAccountEmployee = "Employee.AddCustAccntEmp";
            public static readonly string DeleteCustomerAccountEmployee = "Employee.DeleteCustAccntEmp";
            public static readonly string GetCustomerAccountEmployee = "Employee.GetCustomerAccountEmployee";
            public static readonly string GetEmployeeByCustomer = "Employee.GetEmployeeByCustomer";
            public static readonly string UpdateCustomerAccountEmployee = "Employee.UpdateCustAccntEmp";
            /// <summary>
            /// The field name speaks of employee preferences, but the string names
            /// OverridePainterGenPref. The string alone decides which procedure runs.
            /// </summary>
            public static readonly string OverrideEmployeePreferences = "Employee.OverridePainterGenPref";
            public static readonly string GetPainterAccounts = "EMPLOYEE.GET_PAINTER_ACCOUNTS";
            public static readonly string GetActivePainterAccounts = "EMPLOYEE.GET_ACTIVE_PAINTER_ACCOUNTS";
            public static readonly string GetUserName = "EMPLOYEE.GET_USER_NAME";

            public static readonly string UpdateAdminProfile = "Employee.UpdateAdminProfile";
            public static readonly string GetAdminProfile = "Employee.GetAdminProfile";

            /// <summary>
            /// A separate procedure from Report.GetMixAccountIdForSelectedMix. The two sit in
            /// different packages and are reached through different nested structs.
            /// </summary>
            public static readonly string GetMixAccountId = "EMPLOYEE.GET_MIX_ACCOUNT_ID";
            public static readonly string GetEmployeeCount = "EMPLOYEE.GetEmployeeCount";
            public static readonly string VerifyUniquePassword = "EMPLOYEE.VerifyUniquePassword";
            public static readonly string VerifyUniqueLogin = "EMPLOYEE.VerifyUniqueLogin";
            public static readonly string GetAdminInfoForUser = "EMPLOYEE.GetAdminInfoForUser";
            /// <summary>
            /// A separate procedure from Settings.EmployeeTimeout, which names
            /// Settings.GetEmployeeTimeout. Both concern the employee timeout but live in different
            /// packages.
            /// </summary>
            public static readonly string GetEmployeeTimeoutSetting = "EMPLOYEE.GetEmployeeTimeoutSetting";
        }

        /// <summary>
        /// Every string in this group uses the CUSTOMER_SEARCH_PKG prefix, so the whole group maps
        /// to one package even though the struct is named Customer.
        /// </summary>
        public struct Customer
        {
            public static readonly string CustomerSearch = "CUSTOMER_SEARCH_PKG.CustomerSearch";
            public static readonly string GlobalCustomerSearch = "CUSTOMER_SEARCH_PKG.GlobalCustomerSearch";
            public static readonly string GetCustomerAddressById = "CUSTOMER_SEARCH_PKG.GetCustomerAddressById";
            public static readonly string GetCustomerAddress = "CUSTOMER_SEARCH_PKG.GetCustomerAddress";
            public static readonly string GetStateList = "CUSTOMER_SEARCH_PKG.GetStateList";
            public static readonly string GetCountryList = "CUSTOMER_SEARCH_PKG.GetCountryList";
            /// <summary>
            /// The field name ends in byCustKey, but the string names GetCountryCode. Callers get
            /// whatever that procedure returns.
            /// </summary>
            public static string GetCustomerCountrybyCustKey = "CUSTOMER_SEARCH_PKG.GetCountryCode";
        }

        /// <summary>
        /// Both strings use the lowercase prefix copypreferences. One names the general preferences
        /// copy and the other the scale preferences copy.
        /// </summary>
        public struct Preference
        {
            public static readonly string CopyPreferences = "copypreferences.preferences";
            public static readonly string CopyScalePreferences = "copypreferences.scale_preferences";
        }

        /// <summary>
        /// Many procedures here come in pairs, one using preferences and one without them, and each
        /// member of a pair is its own name. The caller picks which one to run; nothing in this
        /// type links the pair.
        /// </summary>
        public struct Search
        {
            public static readonly string GetCompetitors = "Search_pkg.GetCompetitors";
            public static readonly string GetManufacturers = "Search_pkg.GetManufacturers";
            public static readonly string GetManufacturersForModelYears = "Search_pkg.get_mfg_for_model_years";
            public static readonly string GetModelsForManufacturer = "Search_pkg.get_models_for_mfg";
            /// <summary>
            /// Sits in the Search group but names a procedure with the CUSTOM_PKG prefix, the same
            /// prefix the CustomFormula group uses.
            /// </summary>
            public static readonly string GetCustomManufacturers = "CUSTOM_PKG.GET_MANUFACTURERS";
            public static readonly string GetModels = "Search_pkg.GetModels";
            public static readonly string GetVehicleParts = "Search_pkg.GetVehicleParts";
            /// <summary>
            /// Pairs with GetVehicleSearchResultsWithoutPreferences. Here the strings are
            /// by_vehicle_with_prefs and by_vehicle_without_prefs, and they differ only in the with
            /// or without part.
            /// </summary>
            public static readonly string GetVehicleSearchResultsUsingPreferences = "Search_pkg.by_vehicle_with_prefs";
            public static readonly string GetVehicleSearchResultsWithoutPreferences = "Search_pkg.by_vehicle_without_prefs";
            public static readonly string GetFormulaSearchResults = "SEARCH_PKG.by_formula_with_prefs";
            public static readonly string GetFleetSearchResults = "SEARCH_PKG.by_fleet_with_prefs";
            public static readonly string GetFleetFormulaResults = "SEARCH_PKG.getfleetformulas";
            /// <summary>
            /// Its counterpart that skips preferences is
            /// GetUndercoatClearcoatsWithoutUsingPreferences, whose string is
            /// getundercoatwithoutpref. The two strings do not share one naming pattern, so neither
            /// can be derived from the other.
            /// </summary>
            public static readonly string GetUndercoatClearcoats = "SEARCH_PKG.GetUndercoatClearcoats";
            public static readonly string GetDefaultMixRatio = "SEARCH_PKG.GetDefaultMixRatio";
            public static readonly string GetMixRatios = "SEARCH_PKG.GetMixRatios";
            public static readonly string GetMixRatioCount = "SEARCH_PKG.GetMixRatioCount";
            public static readonly string GetFleetName = "SEARCH_PKG.GETFLEETNAME";
            public static readonly string GetVehicleUsage = "SEARCH_PKG.GETVEHICLEUSAGE";
            public static readonly string GetQualitySearchResults = "SEARCH_PKG.GETQUALITYSEARCHRESULTS";
            public static readonly string GetChipNumberInformation = "Search_PKG.Get_Chip_Number_Information";
            public static readonly string GetMixRatioMessages = "Search_PKG.getmixratiomessage";
            /// <summary>
            /// The without-preferences names from here down each match a with-preferences entry
            /// above. For example, GetFormulaSearchResults names by_formula_with_prefs, and
            /// GetFormulaSearchResultsWithoutPrefs names by_formula_without_prefs.
            /// </summary>
            public static string GetUndercoatClearcoatsWithoutUsingPreferences = "Search_PKG.getundercoatwithoutpref";
            public static string GetFormulaSearchResultsWithoutPrefs = "Search_PKG.by_formula_without_prefs";
            public static string GetFleetSearchResultsWithoutPrefs = "Search_PKG.by_fleet_without_prefs";
            public static string GetQualitySearchResultsWithoutPrefs = "Search_PKG.getqualityresultswithoutprefs";
            public static string GetFleetFormulaResultsWithoutPreferences = "Search_PKG.getfleetformulaswithoutprefs";
            public static string GetCompanyNameByCode = "SEARCH_PKG.getcompanynamebycode";
            /// <summary>
            /// The field says supplier, but the string names getcompetitorname. It belongs with
            /// GetCompetitors rather than with the fleet supplier entries below it.
            /// </summary>
            public static string GetSupplierName = "SEARCH_PKG.getcompetitorname";
            public static string GetFleetSuppliersWithPref = "SEARCH_PKG.getfleetsupplierswithpref";
            public static string GetFleetSuppliersWithoutPref = "SEARCH_PKG.getfleetsupplierswithoutpref";
            public static readonly string GetColorCodes = "SEARCH_PKG.getcolorcodes";
        }

        /// <summary>
        /// The largest group. It mixes the prefixes Settings and SETTINGS and covers preference
        /// reads, writes and deletes for several features.
        /// </summary>
        public struct Settings
        {
            /// <summary>
            /// The field has no Get prefix, but the string does: Settings.GetEmployeeTimeout.
            /// ProductCostCurrency and TimeZonePreference below follow the same pattern.
            /// </summary>
            public static readonly string EmployeeTimeout = "Settings.GetEmployeeTimeout";
            /// <summary>
            /// Two fields with near names point at different procedures. ProductCostCurrency names
            /// Settings.GetProductCostCurrency, while GetProductCostCurrency further down names
            /// Settings.GetProductCurrencies. Choosing by field name alone can run a different
            /// procedure than expected.
            /// </summary>
            public static readonly string ProductCostCurrency = "Settings.GetProductCostCurrency";
            public static readonly string TimeZonePreference = "Settings.GetTimeZonePreference";
            public static readonly string GetProductContainerSizes = "Settings.GetProductContainerSizes";
            public static readonly string GetProductContainerSizeById = "Settings.GetProductContainerSizeById";
            public static readonly string GetGeneralPreferences = "Settings.GetGeneralPreferences";
            public static readonly string SaveGeneralPreferences = "Settings.SaveGeneralPreferences";
            public static readonly string GetPaintQualityPreferences = "Settings.GetPaintQualityPreferences";
            public static readonly string DeletePaintQualityPreferences = "Settings.DeletePaintQualityPreferences";
            public static readonly string AddPaintQualityPreferences = "Settings.AddPaintQualityPreferences";
            public static readonly string GetMixAdditivePreferences = "Settings.GetMixAdditivePreferences";
            public static readonly string GetProductCosts = "Settings.GetProductCosts";
            public static readonly string DeleteMixAdditivePreferences = "Settings.DeleteMixAdditivePreferences";
            public static readonly string AddMixAdditivePreferences = "Settings.AddMixAdditivePreferences";

            /// <summary>
            /// The string uses lowercase getcolormixratiopreferences, unlike the mixed-case Add,
            /// Update and Delete mix ratio entries that follow.
            /// </summary>
            public static readonly string GetColorMixRatioPreferences = "Settings.getcolormixratiopreferences";
            public static readonly string AddProductCost = "Settings.AddProductCost";
            public static readonly string UpdateProductCost = "Settings.UpdateProductCost";
            public static readonly string DeleteProductCost = "Settings.DeleteProductCost";
            /// <summary>
            /// The field says UndercoatClearcoat, but the string says staple, as does
            /// Formula.GetUndercoatClearcoatHeader. Search the database for staple to find these
            /// procedures.
            /// </summary>
            public static readonly string GetUndercoatClearcoatMixRatioPreferences = "Settings.getstaplemixratiopreferences";
            public static readonly string DeleteMixRatioPreferences = "Settings.DeleteMixRatioPreferences";
            public static readonly string AddMixRatioPreferences = "Settings.AddMixRatioPreferences";
            public static readonly string UpdateMixRatioPreferences = "Settings.UpdateMixRatioPreferences";
            public static readonly string UpdateMixRatioDefault = "Settings.UpdateMixRatioDefault";
            public static readonly string GetScaleSettings = "SETTINGS.GET_SCALE_SETTINGS";
            public static readonly string SaveScaleSettingPreferences = "Settings.SaveScaleSettingPreferences";
            public static readonly string GetUserSettings = "SETTINGS.GET_USER_SETTINGS";
            /// <summary>
            /// The Voc entries repeat one set of operations, Get, Insert, Update, Delete and
            /// MakeDefault, for three lists: product category, spray booth and vehicle category.
            /// Preference names shorten Preference to Pref in the strings.
            /// </summary>
            public static readonly string GetVocManagementPreference = "SETTINGS.GetVocManagementPreference";
            public static readonly string GetVocProductCategoryPreference = "SETTINGS.GetVocProductCategoryPref";
            public static readonly string GetVocSprayBoothPreference = "SETTINGS.GetVocSprayBoothPref";
            public static readonly string GetVocVehicleCategoryPreference = "SETTINGS.GetVocVehicleCategoryPref";
            public static readonly string GetVocProductCategoryList = "SETTINGS.GetVocProductCategoryList";
            public static readonly string GetVocSprayBoothList = "SETTINGS.GetVocSprayBoothList";
            public static readonly string GetVocVehicleCategoryList = "SETTINGS.GetVocVehicleCategoryList";
            public static readonly string InsertVocProductCategory = "SETTINGS.InsertVocProductCategory";
            public static readonly string InsertVocSprayBooth = "SETTINGS.InsertVocSprayBooth";
            public static readonly string InsertVocVehicleCategory = "SETTINGS.InsertVocVehicleCategory";
            public static readonly string UpdateVocManagementPreference = "SETTINGS.UpdateVocManagementPref";
            public static readonly string UpdateVocProductCategoryPreference = "SETTINGS.UpdateVocProductCategoryPref";
            public static readonly string UpdateVocSprayBoothPreference = "SETTINGS.UpdateVocSprayBoothPref";
            public static readonly string UpdateVocVehicleCategoryPreference = "SETTINGS.UpdateVocVehicleCategoryPref";
            public static readonly string UpdateVocProductCategory = "SETTINGS.UpdateVocProductCategory";
            public static readonly string UpdateVocSprayBooth = "SETTINGS.UpdateVocSprayBooth";
            public static readonly string UpdateVocVehicleCategory = "SETTINGS.UpdateVocVehicleCategory";
            public static readonly string DeleteVocProductCategory = "SETTINGS.DeleteVocProductCategory";
            public static readonly string DeleteVocSprayBooth = "SETTINGS.DeleteVocSprayBooth";
            public static readonly string DeleteVocVehicleCategory = "SETTINGS.DeleteVocVehicleCategory";
            public static readonly string MakeDefaultVocProductCategory = "SETTINGS.MakeDefaultVocProductCategory";
            public static readonly string MakeDefaultVocSprayBooth = "SETTINGS.MakeDefaultVocSprayBooth";
            public static readonly string MakeDefaultVocVehicleCategory = "SETTINGS.MakeDefaultVocVehicleCategory";
            /// <summary>
            /// The field adds Settings to the name, but the string is GetRefinishHoursEnabledFlag.
            /// The category flag entry below likewise drops the word Enabled.
            /// </summary>
            public static readonly string GetRefinishHoursSettingsEnabledFlag = "Settings.GetRefinishHoursEnabledFlag";
            public static readonly string GetRefinishHoursCategoryEnabledFlag = "Settings.GetRefinishHoursCategoryFlag";
            public static readonly string GetRefinishHoursSettings = "Settings.GetRefinishHoursSettings";
            public static readonly string UpdateRefinishHoursEnabledFlag = "Settings.UpdateRefinishHoursEnabledFlag";
            /// <summary>
            /// A delete name and an insert name for refinish hour preferences sit side by side.
            /// This type only holds the two names; it sets no order between them.
            /// </summary>
            public static readonly string DeleteExistingRefinishHourPreferences = "Settings.DeleteRefinishHourPreferences";
            public static readonly string InsertRefinishHourSetting = "Settings.InsertRefinishHourSetting";
            public static readonly string GetRefinishHoursCategoryConversionFactor = "Settings.RefinishHoursConversionFactor";
            public static readonly string InitializeDefaultScalePreferences = "Settings.InitializeDefaultScalePref";
            public static readonly string GetCurrencyName = "Settings.GetCurrencyName";
            public static readonly string GetCountryInfo = "Settings.GetCountryInfo";
            public static readonly string GetChipToolPreference = "Settings.GetChipToolPreference";
            /// <summary>
            /// The delete entry mentions ColorChip while the insert entry mentions ChipTool. Both
            /// are separate procedures, next to GetChipToolPreference.
            /// </summary>
            public static readonly string DeleteExistingColorChipPref = "Settings.DeleteExistingColorChipPref";
            public static readonly string InsertChipToolPref = "Settings.InsertChipToolPref";
            public static readonly string GetManagementSystemPreferences = "Settings.GetManagementSystemPreferences";
            public static string GetManagementSystemList = "Settings.GetManagementSystemList";
            /// <summary>
            /// The field and the string are both spelled DeletExisting, and the string shortens the
            /// rest to MgmtSystemPref. Code must use the identifier exactly as written.
            /// </summary>
            public static string DeletExistingManagementSystemPref = "Settings.DeletExistingMgmtSystemPref";
            public static string SaveManagementSystemPreferences = "Settings.SaveMgmtSystemPref";
            /// <summary>
            /// See ProductCostCurrency above. This field names GetProductCurrencies, and the next
            /// entry adds a ByCode variant of that same procedure.
            /// </summary>
            public static readonly string GetProductCostCurrency = "Settings.GetProductCurrencies";
            public static readonly string GetProductCostCurrencyByCode = "Settings.GetProductCurrenciesByCode";
            public static readonly string GetCurrencyCultureByCode = "Settings.GetCurrencyCultureByCode";
        }

        /// <summary>
        /// Every string uses the SearchHistory prefix. The procedure parts mix case, for example
        /// getsearchhistory next to ClearSearchHistory.
        /// </summary>
        public struct SearchHistory
        {
            public static readonly string ClearSearchHistory = "SearchHistory.ClearSearchHistory";
            public static readonly string GetSearchHistoryResults = "SearchHistory.getsearchhistory";
            public static readonly string DeleteSearchHistoryItem = "SearchHistory.DeleteSearchHistoryItem";
            /// <summary>
            /// The field says Update, but the string names InsertFormulaHistory. What happens to an
            /// existing item depends on that procedure, not on this name.
            /// </summary>
            public static readonly string UpdateSearchHistoryItem = "SearchHistory.InsertFormulaHistory";
        }

        /// <summary>
        /// Every string uses the FORMULA_PKG prefix, written in a mix of uppercase and mixed-case
        /// procedure names.
        /// </summary>
        public struct Formula
        {
            public static readonly string GetApplicationLayers = "FORMULA_PKG.GetApplicationLayers";
            public static readonly string GetBrands = "FORMULA_PKG.GetBrands";
            public static readonly string GetColorChipLocations = "FORMULA_PKG.GET_COLOR_CHIP_LOCATIONS";
            public static readonly string GetCostSuffixes = "FORMULA_PKG.GETCOSTSUFFIXES";
            public static readonly string GetDefaultColorName = "FORMULA_PKG.GetDefaultColorName";
            public static readonly string GetFormulaPrefixes = "FORMULA_PKG.GetFormulaPrefixes";
            public static readonly string GetMsdsFileName = "FORMULA_PKG.Get_MSDS_File_Name";
            public static readonly string GetPdsFileName = "FORMULA_PKG.Get_PDS_File_Name";
            public static readonly string GetPaintQualities = "FORMULA_PKG.GetPaintQualities";
            /// <summary>
            /// CustomFormula also has a GetStandardFormulaHeader member, which names
            /// CUSTOM_PKG.GET_STANDARD_FORMULA_HEADER. The enclosing struct decides which package
            /// is called, so the two are not interchangeable.
            /// </summary>
            public static readonly string GetStandardFormulaHeader = "FORMULA_PKG.GET_STANDARD_FORMULA_HEADER";
            public static readonly string GetTintedPrimers = "FORMULA_PKG.GET_TINTED_PRIMERS";
            /// <summary>
            /// The field says UndercoatClearcoat, but the string names GET_STAPLE_HEADER, the same
            /// staple wording used in the Settings mix ratio entry.
            /// </summary>
            public static readonly string GetUndercoatClearcoatHeader = "FORMULA_PKG.GET_STAPLE_HEADER";
            public static readonly string GetFormulaUsage = "FORMULA_PKG.GET_FORMULA_USAGE";
            public static readonly string GetFormulaUsagePartList = "FORMULA_PKG.GET_FORMULA_USAGE_PART_LIST";
            public static readonly string AccentsAvailable = "FORMULA_PKG.ACCENTS_AVAILABLE";
            public static readonly string GetIfRatiosExist = "FORMULA_PKG.GET_IF_FORMULA_RATIOS_EXIST";
            /// <summary>
            /// The without-preferences counterpart of GetTintedPrimers. The string adds _NO_PREFS,
            /// unlike the without_prefs wording in the Search group.
            /// </summary>
            public static readonly string GetTintedPrimersWithoutPreferences = "FORMULA_PKG.GET_TINTED_PRIMERS_NO_PREFS";
            public static readonly string GetFormulaInfoWithQuality = "FORMULA_PKG.GET_FORMULA_WITH_QUALITY";
            public static readonly string GetStapleRecipe = "FORMULA_PKG.GET_STAPLE_RECIPE";
            public static readonly string GetSprayableRecipe = "FORMULA_PKG.GET_SPRAYABLE_RECIPE";
        }

        /// <summary>
        /// Every string uses the CUSTOM_PKG prefix. The names cover header, message, usage,
        /// ingredient, cost code and toner operations.
        /// </summary>
        public struct CustomFormula
        {
            /// <summary>
            /// The field says CloneStandardFormula, but the string is the lowercase clone_formula.
            /// AddCustomFormula below likewise maps to create_scratch_formula.
            /// </summary>
            public static readonly string CloneStandardFormula = "CUSTOM_PKG.clone_formula";
            public static readonly string AddCustomFormula = "CUSTOM_PKG.create_scratch_formula";
            public static readonly string GetCustomFormulaHeader = "CUSTOM_PKG.GET_CUSTOM_FORMULA_HEADER";
            public static readonly string GetStandardFormulaHeader = "CUSTOM_PKG.GET_STANDARD_FORMULA_HEADER";
            public static readonly string GetStandardMessages = "CUSTOM_PKG.GET_STANDARD_MESSAGES";
            public static readonly string UpdateCustomMessages = "CUSTOM_PKG.UPDATE_CUSTOM_MESSAGES";
            public static readonly string AddCustomUsage = "CUSTOM_PKG.ADD_CUSTOM_USAGE";
            public static readonly string DeleteCustomUsage = "CUSTOM_PKG.DELETE_CUSTOM_USAGE";
            public static readonly string DeleteCustomFormula = "CUSTOM_PKG.DELETE_CUSTOM_FORMULA";
            public static readonly string ChangeApplicationCode = "CUSTOM_PKG.CHANGE_APPLICATION_CODE";
            public static readonly string UpdateCustomIngredient = "CUSTOM_PKG.UPDATE_CUSTOM_INGREDIENT";
            /// <summary>
            /// CalculateCostCode, SetCostCode and GetCostCodes are three separate procedures. This
            /// type holds their names only and sets no order of calls between them.
            /// </summary>
            public static readonly string CalculateCostCode = "CUSTOM_PKG.CALCULATE_COST_CODE";
            public static readonly string SetCostCode = "CUSTOM_PKG.SET_COST_CODE";
            public static readonly string GetCostCodes = "CUSTOM_PKG.GET_COST_CODES";
            public static readonly string DeleteCustomIngredient = "CUSTOM_PKG.DELETE_CUSTOM_INGREDIENT";
            public static readonly string UpdateColorDescription = "CUSTOM_PKG.UPDATE_COLOR_DESCRIPTION";
            public static readonly string ChangeUnitOfMeasure = "CUSTOM_PKG.CHANGE_UNIT_OF_MEASURE";
            public static readonly string GetAvailableToners = "CUSTOM_PKG.GET_AVAILABLE_TONERS";
            public static readonly string AddToner = "CUSTOM_PKG.ADD_TONER";
            public static readonly string RecalculateFormulaAmount = "CUSTOM_PKG.RECALCULATE_FORMULA_AMOUNT";
            public static readonly string UpdateAlternateDescription = "CUSTOM_PKG.UPDATE_ALTERNATE_DESCRIPTION";
            public static readonly string GetOwnerList = "CUSTOM_PKG.GET_OWNER_LIST";
            /// <summary>
            /// Adding usage has two variants, with custom or with standard manufacturer. Updating
            /// usage, below, has three, adding an other-manufacturer variant. Each variant is a
            /// distinct procedure.
            /// </summary>
            public static readonly string AddCustomUsageWithCustomManufacture = "CUSTOM_PKG.ADD_CUSTOM_USAGE_CUSTOM_MFG";
            public static readonly string AddCustomUsageWithStandardManufacture = "CUSTOM_PKG.ADD_CUSTOM_USAGE_STANDARD_MFG";
            /// <summary>
            /// The update strings shorten the words to STD_MFG, CUST_MFG and OTH_MFG, while the add
            /// strings use CUSTOM_MFG and STANDARD_MFG. The prefix patterns of the two sets do not
            /// match.
            /// </summary>
            public static readonly string UpdateCustomUsageWithStandardMfg = "CUSTOM_PKG.UPDATE_CUSTOM_USAGE_STD_MFG";
            public static readonly string UpdateCustomUsageWithCustomMfg = "CUSTOM_PKG.UPDATE_CUSTOM_USAGE_CUST_MFG";
            public static readonly string UpdateCustomUsageWithOtherManufacturer = "CUSTOM_PKG.UPDATE_CUSTOM_USAGE_OTH_MFG";
            public static readonly string UpdateIngredient = "CUSTOM_PKG.UPDATE_INGREDIENT";
        }

        /// <summary>
        /// Uses both the Report and REPORT prefixes. The mix history, management report and
        /// refinish hours entries each have their own procedure.
        /// </summary>
        public struct Report
        {
            public static readonly string DeleteMixHistoryItem = "Report.DeleteMixHistory";
            public static readonly string GetMixHistoryHeader = "Report.GetMixHistoryHeader";
            public static readonly string GetMixHistoryRecipe = "Report.GetMixHistoryRecipe";
            /// <summary>
            /// A separate procedure from GetMixHistoryRecipe, chosen by the caller. The ForEurope
            /// pair for management reports below works the same way.
            /// </summary>
            public static readonly string GetMixHistoryRecipeForEurope = "Report.GetMixHistoryRecipeForEurope";
            public static readonly string GetManufacturerWithColorCode = "Report.GetManufacturerWithColorCode";
            public static readonly string SaveMixHistoryHeader = "Report.SaveMixHistoryHeader";
            public static readonly string GetManagementReports = "REPORT.GetManagementReports";
            public static readonly string GetManagementReportsForEurope = "REPORT.GetManagementReportsForEurope";
            public static readonly string UpdateManagementReport = "REPORT.UpdateManagementReport";
            public static readonly string GetRefinishHoursReport = "REPORT.GetRefinishHoursReport";
            public static readonly string GetSprayBooth = "REPORT.GetSprayBooth";
            public static readonly string GetVehicleType = "REPORT.GetVehicleType";
            public static readonly string GetProductCategory = "REPORT.GetProductCategory";
            /// <summary>
            /// The field says GetAllMixRatings, but the string names REPORT.GetRatings.
            /// </summary>
            public static string GetAllMixRatings = "REPORT.GetRatings";
            public static string MixHistoryGetFilteredMixes = "Report.GetFilteredMixHistory";
            public static string GetMixAccuracyCostReport = "Report.GetMixAccuracyCostReport";
            public static string GetPaintersList = "Report.GetPaintersList";
            public static string GetBranchEmployeeList = "Report.GetBranchEmployeeList";
            public static string GetMixAccountIdForSelectedMix = "Report.GetMixAccountIdForSelectedMix";
            public static string GetRefinishHoursForRoNumber = "Report.GetRefinishHoursForRoNumber";
        }

        /// <summary>
        /// Every string uses the SCALE_PKG prefix, mostly uppercase, except check_mix_availability.
        /// </summary>
        public struct Scale
        {
            /// <summary>
            /// The field says Item, but the string names GET_MIX_QUEUE_RECORD. The add and update
            /// entries below use ITEM in their strings.
            /// </summary>
            public static string GetMixQueueItem = "SCALE_PKG.GET_MIX_QUEUE_RECORD";
            public static readonly string GetScaleQueue = "SCALE_PKG.GETSCALEQUEUE";
            public static readonly string UpdateScaleQueueSequence = "SCALE_PKG.UPDATESCALEQUEUESEQUENCE";
            public static readonly string DeleteMixFromQueue = "SCALE_PKG.DELETEMIXFROMQUEUE";
            public static readonly string AddMixQueueItem = "SCALE_PKG.ADD_MIX_QUEUE_ITEM";
            public static readonly string UpdateMixQueueItem = "SCALE_PKG.UPDATE_MIX_QUEUE_ITEM";
            public static readonly string UpdateAvailability = "SCALE_PKG.UPDATEAVAILABILITY";
            public static readonly string GetScaleQueueCount = "SCALE_PKG.GETSCALEQUEUECOUNT";
            public static readonly string SaveScaleMixJob = "SCALE_PKG.SAVESCALEMIXJOB";
            public static readonly string SaveScaleMixFacts = "SCALE_PKG.SAVESCALEMIXFACTS";
            public static readonly string CheckMixAvailability = "SCALE_PKG.check_mix_availability";
            public static readonly string GetGalGramFactorByIngredient = "SCALE_PKG.GETGALGRAMFACTORBYINGREDIENT";
            /// <summary>
            /// The field says Save, but the string names UPDATE_MIX_JOB_WITH_FACT_AGGR, a separate
            /// procedure from SaveScaleMixJob and SaveScaleMixFacts above.
            /// </summary>
            public static readonly string SaveMixFactAggr = "SCALE_PKG.UPDATE_MIX_JOB_WITH_FACT_AGGR";
        }

        /// <summary>
        /// Every string uses the SPECTRAL prefix, in uppercase with underscores throughout.
        /// </summary>
        public struct Spectral
        {
            public static string GetSpectralData = "SPECTRAL.GET_SPECTRAL_DATA";
            public static string GetPaintQualityList = "SPECTRAL.GET_PAINT_QUALITY_LIST";
            public static string DeleteSpectralItem = "SPECTRAL.DELETE_SPECTRAL_ITEM";
            public static string UpdateSpectralItem = "SPECTRAL.UPDATE_SPECTRAL_ITEM";
            public static string GetLabByMeasurmentId = "SPECTRAL.GET_LAB_BY_MEASUREMENT_ID";
            public static string GetDestinationLabValues = "SPECTRAL.GET_DESTINATION_LAB_VALUES";
            public static string GetSpectralAlternates = "SPECTRAL.GET_SPECTRAL_ALTERNATES";
            public static string GetLABValues = "SPECTRAL.GET_LAB_VALUES";
            public static string CreateColorEyeRequest = "SPECTRAL.CREATE_COLOR_EYE_REQUEST";
            public static string GetNumberOfTransactions = "SPECTRAL.GET_NUMBER_OF_TRANSACTIONS";
            public static string GetSpectralNameById = "SPECTRAL.GET_SPECTRAL_NAME_BY_ID";
            public static string GetQualityName = "SPECTRAL.GET_QUALITY_NAME";
        }

        /// <summary>
        /// DeleteFromFavorites and RemoveFromFavorites are two different procedures. This type
        /// gives no link between them, so each caller must pick the one it means.
        /// </summary>
        public struct Favorites
        {
            public static string AddToFavorites = "FAVORITES_PKG.AddToFavorites";
            public static string GetFavorites = "FAVORITES_PKG.GetFavorites";
            public static string IsAlreadyFavorite = "FAVORITES_PKG.IsAlreadyFavorite";
            public static string DeleteFromFavorites = "FAVORITES_PKG.DeleteFromFavorites";
            public static string UpdateUserDescription = "FAVORITES_PKG.updateuserdescription";
            public static string GetFavoriteItem = "FAVORITES_PKG.GetFavoriteItem";
            public static string RemoveFromFavorites = "FAVORITES_PKG.RemoveFromFavorites";
            /// <summary>
            /// AddToHomePage and RemoveFromHomePage form a pair of separate procedures within the
            /// same FAVORITES_PKG prefix.
            /// </summary>
            public static string AddToHomePage = "FAVORITES_PKG.AddToHomePage";
            public static string RemoveFromHomePage = "FAVORITES_PKG.RemoveFromHomePage";
        }

        /// <summary>
        /// Every string uses the MANAGEMENT_SYSTEM_PKG prefix. MarkRoAsComplete and
        /// UnMarkRoAsComplete are separate procedures, and GetMarkedAsCompleteRoNumbers reads what
        /// they set.
        /// </summary>
        public struct ManagementSystem
        {
            public static string GetJobCosts = "MANAGEMENT_SYSTEM_PKG.GetJobCosts";
            public static string UnMarkRoAsComplete = "MANAGEMENT_SYSTEM_PKG.UnMarkRoAsComplete";
            public static string MarkRoAsComplete = "MANAGEMENT_SYSTEM_PKG.MarkRoAsComplete";
            public static string GetMarkedAsCompleteRoNumbers = "MANAGEMENT_SYSTEM_PKG.GetMarkedAsCompleteRoNumbers";
        }

        /// <summary>
        /// Password reset requests can be fetched by key, by email or by user name, and each lookup
        /// is its own procedure next to the save and delete entries.
        /// </summary>
        public struct Membership
        {
            public static string GetPasswordResetRequestByKey = "MEMBERSHIP_PKG.GetPasswordResetRequestByKey";
            public static string GetPasswordResetRequestByEmail = "MEMBERSHIP_PKG.GetPasswordResetRequestByEmail";
            /// <summary>
            /// The field spells out the words, but the string is shortened to
            /// GetPwdResetRequestByUserName, unlike the ByKey and ByEmail strings above it.
            /// </summary>
            public static string GetPasswordResetRequestByUserName = "MEMBERSHIP_PKG.GetPwdResetRequestByUserName";
            public static string SavePasswordResetRequest = "MEMBERSHIP_PKG.SavePasswordResetRequest";
            public static string DeletePasswordResetRequest = "MEMBERSHIP_PKG.DeletePasswordResetRequest";
            public static string CheckEmployeeAccount = "MEMBERSHIP_PKG.CheckEmployeeAccount";

        }
    }
}
