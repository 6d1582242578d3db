-- FORMULA_PKG, the search part: colour chip locations, accents, mix-ratio presence.
CREATE DATABASE IF NOT EXISTS FORMULA_PKG;
USE FORMULA_PKG;
DELIMITER //

-- The chips, per colour tool, of the formulas of a brand/quality that the search finds: a
-- Vehicle search by usage, a Fleet search by the fleet's supplier colours, any other type by the
-- competitor's (supplier) colours. group_key tells chip locations apart (B7_group_key also formulas).
CREATE OR REPLACE PROCEDURE GET_COLOR_CHIP_LOCATIONS(p_brd_id VARCHAR(20), p_ql_cd VARCHAR(20), p_search_type VARCHAR(50),
  p_app_id VARCHAR(10), p_vehicle_color_code VARCHAR(40), p_vehicle_color_name VARCHAR(100), p_accent_code VARCHAR(40),
  p_division_code VARCHAR(20), p_model_code VARCHAR(20), p_fleet_code VARCHAR(20), p_supplier_code VARCHAR(20),
  p_supplier_root VARCHAR(40), p_supplier_color VARCHAR(100), p_user_id BINARY(16))
  SELECT l.color_tool_id, f.ql_cd quality, f.unique_formula_number, f.formula_number, f.alt_no alt, l.binder_type,
    l.binder_name, l.manufacturer, l.page, l.chip_number, l.effective_date, t.color_tool_name, t.require_manufacturer_ind,
    CONCAT_WS('|', l.color_tool_id, l.page, l.chip_number) group_key,
    CONCAT_WS('|', l.color_tool_id, l.page, l.chip_number, f.unique_formula_number) B7_group_key
  FROM LANNERO.chip_location l JOIN LANNERO.color_tool t ON t.color_tool_id = l.color_tool_id
    JOIN LANNERO.formula f ON f.unique_formula_number = l.unique_formula_number
  WHERE f.app_id = p_app_id AND (IFNULL(p_brd_id, '') = '' OR f.brd_id = p_brd_id)
    AND (IFNULL(p_ql_cd, '') = '' OR f.ql_cd = p_ql_cd)
    AND IF(p_search_type = 'Vehicle', (IFNULL(p_vehicle_color_name, '') = '' OR f.gnc_nm LIKE CONCAT('%', p_vehicle_color_name, '%'))
        AND EXISTS (SELECT 1 FROM LANNERO.formula_usage u WHERE u.unique_formula_number = f.unique_formula_number
          AND u.mfg_id = p_division_code AND (IFNULL(p_model_code, '') = '' OR u.model_id = p_model_code)
          AND (IFNULL(p_vehicle_color_code, '') = '' OR u.ext_cd = p_vehicle_color_code)
          AND (IFNULL(p_accent_code, '') = '' OR u.act_cd = p_accent_code)),
      EXISTS (SELECT 1 FROM LANNERO.supplier_color s WHERE s.unique_formula_number = f.unique_formula_number
        AND IF(p_search_type = 'Fleet', s.fleet_code = p_fleet_code, s.supplier_code = p_supplier_code)
        AND (IFNULL(p_supplier_code, '') = '' OR s.supplier_code = p_supplier_code)
        AND (IFNULL(p_supplier_root, '') = '' OR s.supplier_root = p_supplier_root)
        AND (IFNULL(p_supplier_color, '') = '' OR s.color_name LIKE CONCAT('%', p_supplier_color, '%'))))
  ORDER BY l.color_tool_id, group_key, f.unique_formula_number//

-- How many accents other than p_act_cd the vehicle has for the exterior colour.
CREATE OR REPLACE PROCEDURE ACCENTS_AVAILABLE(p_ext_cd VARCHAR(40), p_act_cd VARCHAR(40), p_div_cd INT, p_mdl_cd INT, p_app_id INT)
  SELECT COUNT(*) has_accents FROM LANNERO.formula_usage u
    JOIN LANNERO.formula f ON f.unique_formula_number = u.unique_formula_number
  WHERE u.ext_cd = p_ext_cd AND u.mfg_id = p_div_cd AND (IFNULL(p_mdl_cd, 0) = 0 OR u.model_id = p_mdl_cd)
    AND f.app_id = p_app_id AND IFNULL(u.act_cd, '') NOT IN ('', IFNULL(p_act_cd, ''))//

-- Whether the product of the brand has an active ratio with additives.
CREATE OR REPLACE PROCEDURE GET_IF_FORMULA_RATIOS_EXIST(p_product_id VARCHAR(20), p_brand_id VARCHAR(20), p_user_id BINARY(16))
  SELECT EXISTS (SELECT 1 FROM LANNERO.mix_ratio WHERE product_id = p_product_id AND brand_id = p_brand_id
    AND is_active = 1 AND IFNULL(additive_1, '') <> '') ratios_exist//

DELIMITER ;
