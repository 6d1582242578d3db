-- CUSTOM_PKG: custom formulas. Tables: tables_custom.sql. A custom formula's id
-- (custom_master_id) is also its UFN and alternate number. Its sales number starts with the
-- 3-character formula prefix that picks its cost suffixes.
CREATE DATABASE IF NOT EXISTS CUSTOM_PKG;
USE CUSTOM_PKG;
ALTER TABLE LANNERO.formula ADD COLUMN IF NOT EXISTS label_id VARCHAR(20), ADD COLUMN IF NOT EXISTS prd_typ VARCHAR(20),
  ADD COLUMN IF NOT EXISTS cost_level VARCHAR(2), ADD COLUMN IF NOT EXISTS effective_date DATE,
  ADD COLUMN IF NOT EXISTS photo_ind CHAR(1), ADD COLUMN IF NOT EXISTS category_code VARCHAR(20);
DELIMITER //

-- Copies standard formula p_Ufn and its recipe into a new custom formula; returns its id (no row
-- when the application has no such formula).
CREATE OR REPLACE PROCEDURE clone_formula(p_Ufn VARCHAR(20), p_alt_no VARCHAR(20), p_ql_cd VARCHAR(20), p_brd_id VARCHAR(20),
  p_ap_lyr_id VARCHAR(20), p_user_id BINARY(16), p_who_entered BINARY(16), p_who_updated BINARY(16), p_alt_dsc VARCHAR(200),
  p_uom VARCHAR(20), p_sls_no VARCHAR(40), p_cost_sf VARCHAR(2), p_app_id INT)
BEGIN
  DECLARE id INT;
  INSERT INTO LANNERO.custom_master (orig_ufn, app_id, user_id, brd_id, ql_cd, prd_typ, app_cd, color_name, alt_dsc, uom,
    orig_sls_no, orig_lbl_id, cost_sf, cost_level, photo_ind, category_code, who_entered, who_updated, revision_date)
  SELECT unique_formula_number, p_app_id, p_user_id, p_brd_id, p_ql_cd, prd_typ, p_ap_lyr_id, gnc_nm, p_alt_dsc, p_uom,
    p_sls_no, label_id, p_cost_sf, cost_level, photo_ind, category_code, p_who_entered, p_who_updated, NOW()
  FROM LANNERO.formula WHERE unique_formula_number = p_Ufn AND app_id = p_app_id;
  IF ROW_COUNT() > 0 THEN
    SET id = LAST_INSERT_ID();
    INSERT INTO LANNERO.custom_ingredient (custom_master_id, rex, act_wt, ingred_order)
      SELECT id, rex, act_wt, ingred_order FROM LANNERO.formula_ingredient WHERE unique_formula_number = p_Ufn;
  END IF;
  SELECT custom_master_id FROM LANNERO.custom_master WHERE custom_master_id = id;
END//

CREATE OR REPLACE PROCEDURE create_scratch_formula(p_ql_cd VARCHAR(20), p_brd_id VARCHAR(20), p_prod_type VARCHAR(20),
  p_ap_lyr_id VARCHAR(20), p_color_name VARCHAR(100), p_alt_dsc VARCHAR(200), p_uom VARCHAR(20), p_sls_no VARCHAR(40),
  p_cost_sf VARCHAR(2), p_cost_level VARCHAR(2), p_user_id BINARY(16), p_who_entered BINARY(16), p_who_updated BINARY(16), p_app_id INT)
BEGIN
  INSERT INTO LANNERO.custom_master (app_id, user_id, brd_id, ql_cd, prd_typ, app_cd, color_name, alt_dsc, uom, orig_sls_no,
    cost_sf, cost_level, from_scratch_ind, who_entered, who_updated, revision_date)
  VALUES (p_app_id, p_user_id, p_brd_id, p_ql_cd, p_prod_type, p_ap_lyr_id, p_color_name, p_alt_dsc, p_uom, p_sls_no,
    p_cost_sf, p_cost_level, 1, p_who_entered, p_who_updated, NOW());
  SELECT LAST_INSERT_ID() custom_master_id;
END//

CREATE OR REPLACE PROCEDURE GET_CUSTOM_FORMULA_HEADER(p_alt_no INT, p_app_id INT, p_culture VARCHAR(10))
  SELECT c.custom_master_id Ufn, c.custom_master_id alternate, c.orig_lbl_id, c.brd_id, c.ql_cd, c.prd_typ,
    q.quality_name quality_description, c.orig_sls_no, c.color_name, c.alt_dsc alternate_desc, c.app_cd, a.app_desc app_layer,
    c.cost_level, c.cost_sf, c.revision_date, c.photo_ind, c.from_scratch_ind, c.category_code
  FROM LANNERO.custom_master c LEFT JOIN LANNERO.quality q ON q.ql_cd = c.ql_cd
    LEFT JOIN LANNERO.application_layer a ON a.app_cd = c.app_cd
  WHERE c.custom_master_id = p_alt_no AND c.app_id = p_app_id AND c.deleted_ind = 0//

-- The standard formula custom formula p_alt_no was cloned from, and its messages.
CREATE OR REPLACE PROCEDURE GET_STANDARD_FORMULA_HEADER(p_alt_no INT, p_app_id INT, p_culture VARCHAR(10))
  SELECT f.unique_formula_number, f.alt_no alternate, f.label_id paint_label, f.brd_id brand_code, f.ql_cd quality_code,
    f.prd_typ product_type, q.quality_name ql_dsc, f.sls_no formula_sales_number, f.formula_number, f.gnc_nm, f.dsc alt_dsc,
    f.app_cd application_layer_id, a.app_desc, f.cost_level, f.cost_suffix, f.effective_date, f.photo_ind
  FROM LANNERO.custom_master c JOIN LANNERO.formula f ON f.unique_formula_number = c.orig_ufn
    LEFT JOIN LANNERO.quality q ON q.ql_cd = f.ql_cd LEFT JOIN LANNERO.application_layer a ON a.app_cd = f.app_cd
  WHERE c.custom_master_id = p_alt_no AND c.app_id = p_app_id//

CREATE OR REPLACE PROCEDURE GET_STANDARD_MESSAGES(p_alt_no VARCHAR(20), p_app_id INT, p_culture VARCHAR(10))
  SELECT m.message FROM LANNERO.custom_master c JOIN LANNERO.formula_message m ON m.unique_formula_number = c.orig_ufn
  WHERE c.custom_master_id = p_alt_no AND c.app_id = p_app_id AND m.culture = p_culture ORDER BY m.seq//

CREATE OR REPLACE PROCEDURE UPDATE_CUSTOM_MESSAGES(p_alt_no INT, p_message VARCHAR(4000))
  UPDATE LANNERO.custom_master SET message = p_message, revision_date = NOW() WHERE custom_master_id = p_alt_no//

CREATE OR REPLACE PROCEDURE CHANGE_APPLICATION_CODE(p_custom_master_id INT, p_app_cd VARCHAR(20))
  UPDATE LANNERO.custom_master SET app_cd = p_app_cd, revision_date = NOW() WHERE custom_master_id = p_custom_master_id//

CREATE OR REPLACE PROCEDURE UPDATE_ALTERNATE_DESCRIPTION(p_custom_master_id INT, p_alt_dsc VARCHAR(200))
  UPDATE LANNERO.custom_master SET alt_dsc = p_alt_dsc, revision_date = NOW() WHERE custom_master_id = p_custom_master_id//

CREATE OR REPLACE PROCEDURE UPDATE_COLOR_DESCRIPTION(p_alt_no VARCHAR(20), p_color_name VARCHAR(100))
  UPDATE LANNERO.custom_master SET color_name = p_color_name, revision_date = NOW() WHERE custom_master_id = p_alt_no//

CREATE OR REPLACE PROCEDURE CHANGE_UNIT_OF_MEASURE(p_alt_no VARCHAR(20), p_uom VARCHAR(20))
  UPDATE LANNERO.custom_master SET uom = p_uom, revision_date = NOW() WHERE custom_master_id = p_alt_no//

-- Deleting keeps the row, marked with who deleted it and why.
CREATE OR REPLACE PROCEDURE DELETE_CUSTOM_FORMULA(p_custom_master_id INT, p_reason VARCHAR(500), p_deleting_user_id BINARY(16))
  UPDATE LANNERO.custom_master SET deleted_ind = 1, delete_reason = p_reason, who_deleted = p_deleting_user_id,
    revision_date = NOW() WHERE custom_master_id = p_custom_master_id//

-- Ingredients: by toner within a formula, or by their own id.
CREATE OR REPLACE PROCEDURE UPDATE_INGREDIENT(p_alt_no INT, p_app_id INT, p_mx_rex VARCHAR(40), p_act_wt DECIMAL(18,6))
  UPDATE LANNERO.custom_ingredient i JOIN LANNERO.custom_master c ON c.custom_master_id = i.custom_master_id
  SET i.act_wt = p_act_wt WHERE c.custom_master_id = p_alt_no AND c.app_id = p_app_id AND i.rex = p_mx_rex//

CREATE OR REPLACE PROCEDURE UPDATE_CUSTOM_INGREDIENT(p_custom_ingredient_id INT, p_actual_weight DECIMAL(18,6), p_ingred_order INT)
  UPDATE LANNERO.custom_ingredient SET act_wt = p_actual_weight, ingred_order = p_ingred_order
  WHERE custom_ingredient_id = p_custom_ingredient_id//

CREATE OR REPLACE PROCEDURE DELETE_CUSTOM_INGREDIENT(p_custom_ingredient_id INT)
  DELETE FROM LANNERO.custom_ingredient WHERE custom_ingredient_id = p_custom_ingredient_id//

-- The toners of the formula's brand and quality that it does not use yet.
CREATE OR REPLACE PROCEDURE GET_AVAILABLE_TONERS(p_alt_no INT, p_app_id INT)
  SELECT t.rex ingredient_master_rex, t.sls_no ingredient_sales_number, t.name ingredient_name,
    t.gal_gram_wt gallon_gram_weight, t.density Density
  FROM LANNERO.custom_master c JOIN LANNERO.ingredient t ON t.brd_id = c.brd_id AND t.ql_cd = c.ql_cd
  WHERE c.custom_master_id = p_alt_no AND c.app_id = p_app_id AND NOT EXISTS (SELECT 1 FROM LANNERO.custom_ingredient i
    WHERE i.custom_master_id = p_alt_no AND i.rex = t.rex) ORDER BY t.sls_no//

-- Adds toner p_mx_rex of the brand's quality as the formula's last ingredient.
CREATE OR REPLACE PROCEDURE ADD_TONER(p_alt_no INT, p_brand_id VARCHAR(20), p_quality_id VARCHAR(20), p_app_id INT,
  p_mx_rex VARCHAR(40), p_act_gal_wt DECIMAL(18,6))
  INSERT INTO LANNERO.custom_ingredient (custom_master_id, rex, act_wt, ingred_order)
  SELECT c.custom_master_id, t.rex, p_act_gal_wt,
    (SELECT IFNULL(MAX(ingred_order), 0) + 1 FROM LANNERO.custom_ingredient WHERE custom_master_id = p_alt_no)
  FROM LANNERO.custom_master c JOIN LANNERO.ingredient t ON t.rex = p_mx_rex AND t.brd_id = p_brand_id AND t.ql_cd = p_quality_id
  WHERE c.custom_master_id = p_alt_no AND c.app_id = p_app_id//

-- Cost suffixes: those of the formula's brand, quality and prefix; the calculated one is the
-- cheapest level whose max_gal_cost covers the recipe's cost per gallon (else the dearest level).
CREATE OR REPLACE PROCEDURE GET_COST_CODES(p_alt_no INT, p_app_id INT)
  SELECT p.profit_level_id, p.profit_cost_code FROM LANNERO.custom_master c JOIN LANNERO.profit_level p
    ON p.brd_id = c.brd_id AND p.ql_cd = c.ql_cd AND p.formula_prefix = TRIM(LEFT(c.orig_sls_no, 3))
  WHERE c.custom_master_id = p_alt_no AND c.app_id = p_app_id ORDER BY p.profit_level_id//

CREATE OR REPLACE PROCEDURE SET_COST_CODE(p_alt_no INT, p_app_id INT, p_cost_suffix_id VARCHAR(2), p_cost_suffix VARCHAR(2))
  UPDATE LANNERO.custom_master SET cost_level = p_cost_suffix_id, cost_sf = p_cost_suffix, revision_date = NOW()
  WHERE custom_master_id = p_alt_no AND app_id = p_app_id//

CREATE OR REPLACE PROCEDURE CALCULATE_COST_CODE(p_alt_no INT, p_app_id INT, OUT p_cost_suffix VARCHAR(2), OUT p_cost_suffix_id VARCHAR(2))
BEGIN
  DECLARE cost DECIMAL(18,4) DEFAULT (SELECT SUM(i.act_wt / t.gal_gram_wt * t.gal_cost) / SUM(i.act_wt / t.gal_gram_wt)
    FROM LANNERO.custom_ingredient i JOIN LANNERO.ingredient t ON t.rex = i.rex WHERE i.custom_master_id = p_alt_no);
  SELECT p.profit_cost_code, p.profit_level_id INTO p_cost_suffix, p_cost_suffix_id
  FROM LANNERO.custom_master c JOIN LANNERO.profit_level p
    ON p.brd_id = c.brd_id AND p.ql_cd = c.ql_cd AND p.formula_prefix = TRIM(LEFT(c.orig_sls_no, 3))
  WHERE c.custom_master_id = p_alt_no AND c.app_id = p_app_id
  ORDER BY p.max_gal_cost < IFNULL(cost, 0), IF(p.max_gal_cost < IFNULL(cost, 0), -p.max_gal_cost, p.max_gal_cost) LIMIT 1;
  IF p_cost_suffix_id IS NOT NULL THEN CALL SET_COST_CODE(p_alt_no, p_app_id, p_cost_suffix_id, p_cost_suffix); END IF;
END//

-- Usages: a vehicle of a standard make (mfg_id) or of one of the user's own makes; a make typed as
-- free text becomes (or finds) one of the user's own makes.
CREATE OR REPLACE PROCEDURE GET_MANUFACTURERS(p_user_id BINARY(16))
  SELECT custom_mfg_master_id, mfg_desc FROM LANNERO.custom_mfg_master WHERE user_id = p_user_id ORDER BY mfg_desc//

CREATE OR REPLACE PROCEDURE own_mfg(p_user_id BINARY(16), p_mfg_name VARCHAR(100), OUT p_id INT)
BEGIN
  SET p_id = (SELECT MIN(custom_mfg_master_id) FROM LANNERO.custom_mfg_master WHERE user_id = p_user_id AND mfg_desc = p_mfg_name);
  IF p_id IS NULL THEN
    INSERT INTO LANNERO.custom_mfg_master (user_id, mfg_desc) VALUES (p_user_id, p_mfg_name);
    SET p_id = LAST_INSERT_ID();
  END IF;
END//

-- Adds a usage to formula p_master when p_usage is NULL, else changes usage p_usage.
CREATE OR REPLACE PROCEDURE save_usage(p_usage INT, p_master INT, p_mfg INT, p_cmfg INT, p_mfg_cd VARCHAR(40),
  p_clr_nm VARCHAR(100), p_begin_year VARCHAR(10), p_end_year VARCHAR(10), p_vin_code VARCHAR(40))
  IF p_usage IS NULL THEN
    INSERT INTO LANNERO.custom_usage (custom_master_id, mfg_id, custom_mfg_master_id, mfg_cd, clr_nm, begin_year, end_year, vin_code)
    VALUES (p_master, p_mfg, p_cmfg, p_mfg_cd, p_clr_nm, p_begin_year, p_end_year, p_vin_code);
  ELSE
    UPDATE LANNERO.custom_usage SET mfg_id = p_mfg, custom_mfg_master_id = p_cmfg, mfg_cd = p_mfg_cd, clr_nm = p_clr_nm,
      begin_year = p_begin_year, end_year = p_end_year, vin_code = p_vin_code WHERE custom_usage_id = p_usage;
  END IF//

CREATE OR REPLACE PROCEDURE ADD_CUSTOM_USAGE_STANDARD_MFG(p_custom_master_id INT, p_mfg_cd VARCHAR(40), p_clr_nm VARCHAR(100),
  p_begin_year VARCHAR(10), p_end_year VARCHAR(10), p_vin_code VARCHAR(40), p_mfg_id VARCHAR(20))
  CALL save_usage(NULL, p_custom_master_id, p_mfg_id, NULL, p_mfg_cd, p_clr_nm, p_begin_year, p_end_year, p_vin_code)//

CREATE OR REPLACE PROCEDURE ADD_CUSTOM_USAGE_CUSTOM_MFG(p_custom_master_id INT, p_mfg_cd VARCHAR(40), p_clr_nm VARCHAR(100),
  p_begin_year VARCHAR(10), p_end_year VARCHAR(10), p_vin_code VARCHAR(40), p_custom_mfg_master_id INT)
  CALL save_usage(NULL, p_custom_master_id, NULL, p_custom_mfg_master_id, p_mfg_cd, p_clr_nm, p_begin_year, p_end_year, p_vin_code)//

CREATE OR REPLACE PROCEDURE ADD_CUSTOM_USAGE(p_custom_master_id INT, p_mfg_cd VARCHAR(40), p_clr_nm VARCHAR(100),
  p_begin_year VARCHAR(10), p_end_year VARCHAR(10), p_vin_code VARCHAR(40), p_mfg_name VARCHAR(100), p_user_id BINARY(16))
BEGIN
  DECLARE m INT;
  CALL own_mfg(p_user_id, p_mfg_name, m);
  CALL save_usage(NULL, p_custom_master_id, NULL, m, p_mfg_cd, p_clr_nm, p_begin_year, p_end_year, p_vin_code);
END//

CREATE OR REPLACE PROCEDURE UPDATE_CUSTOM_USAGE_STD_MFG(p_custom_usage_id INT, p_mfg_cd VARCHAR(40), p_clr_nm VARCHAR(100),
  p_begin_year VARCHAR(10), p_end_year VARCHAR(10), p_vin_code VARCHAR(40), p_mfg_id INT)
  CALL save_usage(p_custom_usage_id, NULL, p_mfg_id, NULL, p_mfg_cd, p_clr_nm, p_begin_year, p_end_year, p_vin_code)//

CREATE OR REPLACE PROCEDURE UPDATE_CUSTOM_USAGE_CUST_MFG(p_custom_usage_id INT, p_mfg_cd VARCHAR(40), p_clr_nm VARCHAR(100),
  p_begin_year VARCHAR(10), p_end_year VARCHAR(10), p_vin_code VARCHAR(40), p_custom_mfg_master_id INT)
  CALL save_usage(p_custom_usage_id, NULL, NULL, p_custom_mfg_master_id, p_mfg_cd, p_clr_nm, p_begin_year, p_end_year, p_vin_code)//

CREATE OR REPLACE PROCEDURE UPDATE_CUSTOM_USAGE_OTH_MFG(p_custom_usage_id INT, p_mfg_cd VARCHAR(40), p_clr_nm VARCHAR(100),
  p_begin_year VARCHAR(10), p_end_year VARCHAR(10), p_vin_code VARCHAR(40), p_mfg_name VARCHAR(100), p_user_id BINARY(16))
BEGIN
  DECLARE m INT;
  CALL own_mfg(p_user_id, p_mfg_name, m);
  CALL save_usage(p_custom_usage_id, NULL, NULL, m, p_mfg_cd, p_clr_nm, p_begin_year, p_end_year, p_vin_code);
END//

CREATE OR REPLACE PROCEDURE DELETE_CUSTOM_USAGE(p_custom_usage_id INT)
  DELETE FROM LANNERO.custom_usage WHERE custom_usage_id = p_custom_usage_id//

DELIMITER ;
