-- SEARCH_PKG: formula searches by quality, fleet, competitor and chip number; vehicle, competitor
-- and mix-ratio lookups. Tables: tables_search.sql. Search types arrive as SearchType
-- names. An empty or null filter matches everything; a "without prefs" procedure is its "with
-- prefs" twin called without a user, so no preference applies.
CREATE DATABASE IF NOT EXISTS SEARCH_PKG;
USE SEARCH_PKG;
DELIMITER //

-- 1 when the user's paint quality preferences let the quality through: no user, no preferences
-- for the application, or the quality is among them.
CREATE OR REPLACE FUNCTION quality_preferred(p_user BINARY(16), p_app INT, p_ql_cd VARCHAR(20)) RETURNS INT READS SQL DATA
  RETURN p_user IS NULL OR NOT EXISTS (SELECT 1 FROM LANNERO.pref_quality WHERE user_id = p_user AND application_id = p_app)
    OR EXISTS (SELECT 1 FROM LANNERO.pref_quality WHERE user_id = p_user AND application_id = p_app AND quality_id = p_ql_cd)//

CREATE OR REPLACE PROCEDURE GETQUALITYSEARCHRESULTS(p_brandid VARCHAR(20), p_qualityCode VARCHAR(20),
  p_divisionCode VARCHAR(20), p_modelCode VARCHAR(20), p_exteriorCode VARCHAR(40), p_accentCode VARCHAR(40),
  p_vehiclePart VARCHAR(20), p_vehicleColorName VARCHAR(100), p_fleetcode VARCHAR(20), p_supplier_code VARCHAR(20),
  p_supplier_root VARCHAR(40), p_supplier_color VARCHAR(100), p_search_type VARCHAR(50), p_appId INT,
  p_userId BINARY(16), p_is_emp INT, p_culture VARCHAR(10))
BEGIN
  -- Vehicle searches need a usage of the division (and model, colour, accent, part when given);
  -- fleet searches a supplier colour of the fleet; competitor searches one of the supplier.
  -- hasCustom: a custom formula, not deleted, was made from it by the user (with p_is_emp, by any
  -- user of the user's main account).
  SELECT MIN(u.beg_year) vehicle_begin_year_used, MAX(u.end_year) vehicle_end_year_used, f.formula_number, f.gnc_nm,
    f.ql_cd, f.sls_no, f.dsc, f.brd_id, f.app_cd, a.app_desc, EXISTS (SELECT 1 FROM LANNERO.custom_master c
      WHERE c.orig_ufn = f.unique_formula_number AND c.app_id = p_appId AND c.deleted_ind = 0 AND (c.user_id = p_userId
        OR p_is_emp AND c.user_id IN (SELECT o.userid FROM LANNERO.lannero_users o JOIN LANNERO.lannero_users me
          ON me.parent_userid = o.parent_userid WHERE me.userid = p_userId))) hasCustom, q.formula_prefix
  FROM LANNERO.formula f LEFT JOIN LANNERO.quality q ON q.ql_cd = f.ql_cd
    LEFT JOIN LANNERO.application_layer a ON a.app_cd = f.app_cd
    LEFT JOIN LANNERO.formula_usage u ON u.unique_formula_number = f.unique_formula_number
  WHERE f.app_id = p_appId AND (IFNULL(p_brandid, '') = '' OR f.brd_id = p_brandid)
    AND (IFNULL(p_qualityCode, '') = '' OR f.ql_cd = p_qualityCode) AND quality_preferred(p_userId, p_appId, f.ql_cd)
    AND IF(p_search_type = 'VehicleQualitySearch', u.mfg_id = p_divisionCode
        AND (IFNULL(p_modelCode, '0') IN ('', '0') OR u.model_id = p_modelCode)
        AND (IFNULL(p_exteriorCode, '') = '' OR u.ext_cd = p_exteriorCode)
        AND (IFNULL(p_accentCode, '') = '' OR u.act_cd = p_accentCode)
        AND (IFNULL(p_vehiclePart, '') = '' OR u.vehicle_part_id = p_vehiclePart)
        AND (IFNULL(p_vehicleColorName, '') = '' OR f.gnc_nm LIKE CONCAT('%', p_vehicleColorName, '%')),
      EXISTS (SELECT 1 FROM LANNERO.supplier_color s WHERE s.unique_formula_number = f.unique_formula_number
        AND CASE p_search_type WHEN 'FleetQualitySearch' THEN s.fleet_code = p_fleetcode
          AND (IFNULL(p_supplier_code, '') = '' OR s.supplier_code = p_supplier_code)
          WHEN 'CompetitorQualitySearch' THEN s.supplier_code = p_supplier_code
          WHEN 'Undefined' THEN s.supplier_code = p_supplier_code END
        AND (IFNULL(p_supplier_root, '') = '' OR s.supplier_root = p_supplier_root)
        AND (IFNULL(p_supplier_color, '') = '' OR s.color_name LIKE CONCAT('%', p_supplier_color, '%'))))
  GROUP BY f.unique_formula_number ORDER BY f.ql_cd, f.sls_no, f.alt_no;
END//

CREATE OR REPLACE PROCEDURE getqualityresultswithoutprefs(p_brandid VARCHAR(20), p_qualityCode VARCHAR(20),
  p_divisionCode VARCHAR(20), p_modelCode VARCHAR(20), p_exteriorCode VARCHAR(40), p_accentCode VARCHAR(40),
  p_vehiclePart VARCHAR(20), p_vehicleColorName VARCHAR(100), p_fleetcode VARCHAR(20), p_supplier_code VARCHAR(20),
  p_supplier_root VARCHAR(40), p_supplier_color VARCHAR(100), p_search_type VARCHAR(50), p_appId INT, p_culture VARCHAR(10))
  CALL GETQUALITYSEARCHRESULTS(p_brandid, p_qualityCode, p_divisionCode, p_modelCode, p_exteriorCode, p_accentCode,
    p_vehiclePart, p_vehicleColorName, p_fleetcode, p_supplier_code, p_supplier_root, p_supplier_color, p_search_type,
    p_appId, NULL, 0, p_culture)//

-- Fleet colours with our formulas for the application, one row per fleet/supplier colour.
CREATE OR REPLACE PROCEDURE getfleetformulas(p_fleetcode VARCHAR(20), p_colorCode VARCHAR(40), p_colorname VARCHAR(100),
  p_supplierCode VARCHAR(20), p_userId BINARY(16), p_applicationId INT)
  SELECT DISTINCT s.fleet_code, fl.fleet_name, s.supplier_code, c.competitor_name supplier_name, s.supplier_root,
    s.color_code, s.color_name
  FROM LANNERO.supplier_color s JOIN LANNERO.fleet fl ON fl.fleet_code = s.fleet_code
    JOIN LANNERO.formula f ON f.unique_formula_number = s.unique_formula_number
    LEFT JOIN LANNERO.competitor c ON c.competitor_id = s.supplier_code
  WHERE f.app_id = p_applicationId AND quality_preferred(p_userId, p_applicationId, f.ql_cd)
    AND (IFNULL(p_fleetcode, '') = '' OR s.fleet_code = p_fleetcode)
    AND (IFNULL(p_colorCode, '') = '' OR s.color_code LIKE CONCAT(p_colorCode, '%'))
    AND (IFNULL(p_colorname, '') = '' OR s.color_name LIKE CONCAT('%', p_colorname, '%'))
    AND (IFNULL(p_supplierCode, '') = '' OR s.supplier_code = p_supplierCode)
  ORDER BY fl.fleet_name, supplier_name, s.color_code//

CREATE OR REPLACE PROCEDURE getfleetformulaswithoutprefs(p_fleetcode VARCHAR(20), p_colorCode VARCHAR(40),
  p_colorname VARCHAR(100), p_supplierCode VARCHAR(20), p_applicationId INT)
  CALL getfleetformulas(p_fleetcode, p_colorCode, p_colorname, p_supplierCode, NULL, p_applicationId)//

-- The suppliers among those fleet colours.
CREATE OR REPLACE PROCEDURE getfleetsupplierswithpref(p_fleetcode VARCHAR(20), p_colorCode VARCHAR(40),
  p_colorname VARCHAR(100), p_userId BINARY(16), p_applicationId INT)
  SELECT DISTINCT s.supplier_code, c.competitor_name supplier_name
  FROM LANNERO.supplier_color s JOIN LANNERO.formula f ON f.unique_formula_number = s.unique_formula_number
    LEFT JOIN LANNERO.competitor c ON c.competitor_id = s.supplier_code
  WHERE s.fleet_code IS NOT NULL AND f.app_id = p_applicationId AND quality_preferred(p_userId, p_applicationId, f.ql_cd)
    AND (IFNULL(p_fleetcode, '') = '' OR s.fleet_code = p_fleetcode)
    AND (IFNULL(p_colorCode, '') = '' OR s.color_code LIKE CONCAT(p_colorCode, '%'))
    AND (IFNULL(p_colorname, '') = '' OR s.color_name LIKE CONCAT('%', p_colorname, '%'))
  ORDER BY supplier_name//

CREATE OR REPLACE PROCEDURE getfleetsupplierswithoutpref(p_fleetcode VARCHAR(20), p_colorCode VARCHAR(40),
  p_colorname VARCHAR(100), p_applicationId INT)
  CALL getfleetsupplierswithpref(p_fleetcode, p_colorCode, p_colorname, NULL, p_applicationId)//

CREATE OR REPLACE PROCEDURE GETFLEETNAME(p_fleetCode VARCHAR(20))
  SELECT fleet_name FROM LANNERO.fleet WHERE fleet_code = p_fleetCode//

CREATE OR REPLACE PROCEDURE getcompetitorname(p_supplierCode VARCHAR(20))
  SELECT competitor_name FROM LANNERO.competitor WHERE competitor_id = p_supplierCode//

CREATE OR REPLACE PROCEDURE getcompanynamebycode(P_SUPPLIER_CODE VARCHAR(20))
  SELECT competitor_name supplier_name FROM LANNERO.competitor WHERE competitor_id = P_SUPPLIER_CODE//

CREATE OR REPLACE PROCEDURE GetCompetitors()
  SELECT competitor_id, competitor_name FROM LANNERO.competitor ORDER BY competitor_name//

-- The formulas whose chip is p_chipnumber in any colour tool.
CREATE OR REPLACE PROCEDURE Get_Chip_Number_Information(p_chipnumber VARCHAR(40), p_userID BINARY(16),
  p_applicationID INT, p_culture VARCHAR(10))
  SELECT DISTINCT f.sls_no formula_sales_number, q.quality_name, a.app_desc application_layer_name, f.alt_no alternate,
    f.cost_suffix, f.ql_cd quality_code, f.brd_id brand_code, f.unique_formula_number, f.app_cd application_layer_id,
    f.gnc_nm color_name
  FROM LANNERO.chip_location l JOIN LANNERO.formula f ON f.unique_formula_number = l.unique_formula_number
    LEFT JOIN LANNERO.quality q ON q.ql_cd = f.ql_cd LEFT JOIN LANNERO.application_layer a ON a.app_cd = f.app_cd
  WHERE l.chip_number = p_chipnumber AND f.app_id = p_applicationID AND quality_preferred(p_userID, p_applicationID, f.ql_cd)
  ORDER BY f.ql_cd, f.sls_no, f.alt_no//

-- Manufacturers with their models, grouped by manufacturer.
CREATE OR REPLACE PROCEDURE GetManufacturers()
  SELECT m.mfg_id, m.mfg_name, d.model_id, d.model_name
  FROM LANNERO.manufacturer m JOIN LANNERO.model d ON d.mfg_id = m.mfg_id ORDER BY m.mfg_name, m.mfg_id, d.model_name//

-- Only the models painted, in the application, by a formula used within the years.
CREATE OR REPLACE PROCEDURE get_mfg_for_model_years(p_beg_yr VARCHAR(10), p_end_yr VARCHAR(10), p_app_id INT)
  SELECT m.mfg_id, m.mfg_name, d.model_id, d.model_name
  FROM LANNERO.manufacturer m JOIN LANNERO.model d ON d.mfg_id = m.mfg_id
  WHERE EXISTS (SELECT 1 FROM LANNERO.formula_usage u JOIN LANNERO.formula f ON f.unique_formula_number = u.unique_formula_number
    WHERE u.mfg_id = d.mfg_id AND u.model_id = d.model_id AND f.app_id = p_app_id
      AND (p_beg_yr IS NULL OR u.end_year >= p_beg_yr) AND (p_end_yr IS NULL OR u.beg_year <= p_end_yr))
  ORDER BY m.mfg_name, m.mfg_id, d.model_name//

-- The models of a manufacturer (division), under the column names the caller reads.
CREATE OR REPLACE PROCEDURE get_models_for_mfg(p_div_cd INT)
  SELECT model_id mfg_id, model_name mfg_name FROM LANNERO.model WHERE mfg_id = p_div_cd ORDER BY model_name//

CREATE OR REPLACE PROCEDURE GetVehicleParts(p_culture VARCHAR(10))
  SELECT vehicle_part_id, vehicle_part_name FROM LANNERO.vehicle_part WHERE culture = p_culture
  ORDER BY vehicle_part_name//

-- The ratios of a product in a brand (and category when given), the as-packaged one (no
-- additive) first. is_default is the user's default when the user chose one, else the catalogue's.
CREATE OR REPLACE PROCEDURE GetMixRatios(P_productID VARCHAR(20), P_brandID VARCHAR(20), P_categoryID VARCHAR(20),
  P_userID BINARY(16), P_applicationID INT)
BEGIN
  DECLARE chosen INT DEFAULT (SELECT COUNT(*) FROM LANNERO.pref_ratios_default d JOIN LANNERO.mix_ratio r
    ON r.ratio_id = d.ratio_id WHERE d.user_id = P_userID AND r.product_id = P_productID AND r.brand_id = P_brandID
    AND (IFNULL(P_categoryID, '') = '' OR r.category_id = P_categoryID));
  SELECT IF(chosen > 0, EXISTS (SELECT 1 FROM LANNERO.pref_ratios_default d WHERE d.user_id = P_userID
      AND d.ratio_id = r.ratio_id), r.is_default) is_default, r.ratio_id, r.additive_1, r.additive_2, r.additive_3,
    r.mix_ratio, r.is_active
  FROM LANNERO.mix_ratio r WHERE r.product_id = P_productID AND r.brand_id = P_brandID
    AND (IFNULL(P_categoryID, '') = '' OR r.category_id = P_categoryID)
  ORDER BY IFNULL(r.additive_1, '') <> '', r.ratio_id;
END//

CREATE OR REPLACE PROCEDURE getmixratiomessage(p_ratio_id VARCHAR(20), p_culture VARCHAR(10))
  SELECT message FROM LANNERO.mix_ratio_message WHERE ratio_id = p_ratio_id AND culture = p_culture//

DELIMITER ;
