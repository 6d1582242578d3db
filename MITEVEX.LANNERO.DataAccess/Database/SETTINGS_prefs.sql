-- SETTINGS, the preference screens: paint qualities, mix additives, colour and
-- undercoat/clearcoat ratios, product costs, refinish hours, VOC switches and lists, currency
-- names. A *_list parameter is a comma-separated list of ids.
CREATE DATABASE IF NOT EXISTS SETTINGS;
USE SETTINGS;
-- A product's brand, and whether it is a mix additive (hardener, reducer, ...).
ALTER TABLE LANNERO.product ADD COLUMN IF NOT EXISTS brand_id VARCHAR(20), ADD COLUMN IF NOT EXISTS is_additive INT NOT NULL DEFAULT 0;
DELIMITER //

-- Every quality by brand; isChecked when the user keeps it.
CREATE OR REPLACE PROCEDURE GetPaintQualityPreferences(P_userID BINARY(16), P_applicationID INT)
  SELECT q.formula_prefix, q.brd_id AS brand_id, b.brand_name, q.ql_cd AS quality_id, q.quality_name,
    EXISTS (SELECT 1 FROM LANNERO.pref_quality p WHERE p.user_id = P_userID AND p.application_id = P_applicationID
      AND p.quality_id = q.ql_cd) AS isChecked
  FROM LANNERO.quality q LEFT JOIN LANNERO.brand b ON b.brd_id = q.brd_id ORDER BY q.brd_id, q.ql_cd//
CREATE OR REPLACE PROCEDURE AddPaintQualityPreferences(p_quality_list TEXT, p_userid BINARY(16), p_applicationid INT)
  INSERT IGNORE INTO LANNERO.pref_quality (user_id, application_id, quality_id) SELECT p_userid, p_applicationid, ql_cd
  FROM LANNERO.quality WHERE FIND_IN_SET(ql_cd, REPLACE(p_quality_list, ' ', ''))//
CREATE OR REPLACE PROCEDURE DeletePaintQualityPreferences(p_quality_list TEXT, p_userid BINARY(16), p_applicationid INT)
  DELETE FROM LANNERO.pref_quality WHERE user_id = p_userid AND application_id = p_applicationid
    AND FIND_IN_SET(quality_id, REPLACE(p_quality_list, ' ', ''))//

-- Every additive product by brand; isChecked when the user keeps it.
CREATE OR REPLACE PROCEDURE GetMixAdditivePreferences(P_userID BINARY(16), P_applicationID INT)
  SELECT p.product_id, p.product_name, EXISTS (SELECT 1 FROM LANNERO.pref_additives a WHERE a.user_id = P_userID
      AND a.application_id = P_applicationID AND a.product_id = p.product_id) AS isChecked, p.brand_id AS brand_code, b.brand_name
  FROM LANNERO.product p LEFT JOIN LANNERO.brand b ON b.brd_id = p.brand_id WHERE p.is_additive = 1
  ORDER BY p.brand_id, p.product_id//
CREATE OR REPLACE PROCEDURE AddMixAdditivePreferences(p_product_list TEXT, p_userid BINARY(16), p_applicationid INT)
  INSERT IGNORE INTO LANNERO.pref_additives (user_id, application_id, product_id) SELECT p_userid, p_applicationid, product_id
  FROM LANNERO.product WHERE FIND_IN_SET(product_id, REPLACE(p_product_list, ' ', ''))//
CREATE OR REPLACE PROCEDURE DeleteMixAdditivePreferences(p_product_list TEXT, p_userid BINARY(16), p_applicationid INT)
  DELETE FROM LANNERO.pref_additives WHERE user_id = p_userid AND application_id = p_applicationid
    AND FIND_IN_SET(product_id, REPLACE(p_product_list, ' ', ''))//

-- The colour ratios (no category, by brand) or the undercoat/clearcoat ones (by category), by
-- product. is_active: the user keeps the ratio. is_default: the user's default of the product
-- when the user chose one, else the catalogue's. reason: the messages, joined by ~~.
CREATE OR REPLACE PROCEDURE ratio_preferences(P_userID BINARY(16), P_applicationID INT, p_culture VARCHAR(10), p_staple INT)
  SELECT r.brand_id, b.brand_name, r.category_id, c.category_name, r.product_id, p.product_name,
    (SELECT GROUP_CONCAT(m.message SEPARATOR '~~') FROM LANNERO.mix_ratio_message m WHERE m.ratio_id = r.ratio_id
      AND m.culture = p_culture) AS reason, r.ratio_id, r.additive_1, r.additive_2, r.additive_3, r.mix_ratio,
    EXISTS (SELECT 1 FROM LANNERO.pref_ratios x WHERE x.user_id = P_userID AND x.application_id = P_applicationID
      AND x.ratio_id = r.ratio_id) AS is_active,
    IF(EXISTS (SELECT 1 FROM LANNERO.pref_ratios_default d JOIN LANNERO.mix_ratio o ON o.ratio_id = d.ratio_id
        WHERE d.user_id = P_userID AND o.product_id = r.product_id AND o.brand_id = r.brand_id AND o.category_id <=> r.category_id),
      EXISTS (SELECT 1 FROM LANNERO.pref_ratios_default d WHERE d.user_id = P_userID AND d.ratio_id = r.ratio_id), r.is_default) AS is_default
  FROM LANNERO.mix_ratio r LEFT JOIN LANNERO.brand b ON b.brd_id = r.brand_id LEFT JOIN LANNERO.product p ON p.product_id = r.product_id
    LEFT JOIN LANNERO.product_category c ON c.category_code = r.category_id
  WHERE (IFNULL(r.category_id, '') <> '') = p_staple ORDER BY IF(p_staple, r.category_id, r.brand_id), r.product_id, r.ratio_id//
CREATE OR REPLACE PROCEDURE getcolormixratiopreferences(P_userID BINARY(16), P_applicationID INT, p_culture VARCHAR(10))
  CALL ratio_preferences(P_userID, P_applicationID, p_culture, 0)//
CREATE OR REPLACE PROCEDURE getstaplemixratiopreferences(P_userID BINARY(16), P_applicationID INT, p_culture VARCHAR(10))
  CALL ratio_preferences(P_userID, P_applicationID, p_culture, 1)//
-- Ratio lists come in chunks of up to 3900 characters, the size of p_ratio_list.
CREATE OR REPLACE PROCEDURE AddMixRatioPreferences(p_ratio_list VARCHAR(4000), p_userid BINARY(16), p_applicationid INT)
  INSERT IGNORE INTO LANNERO.pref_ratios (user_id, application_id, ratio_id) SELECT p_userid, p_applicationid, ratio_id
  FROM LANNERO.mix_ratio WHERE FIND_IN_SET(ratio_id, REPLACE(p_ratio_list, ' ', ''))//
CREATE OR REPLACE PROCEDURE DeleteMixRatioPreferences(p_ratio_list VARCHAR(4000), p_userid BINARY(16))
  DELETE FROM LANNERO.pref_ratios WHERE user_id = p_userid AND FIND_IN_SET(ratio_id, REPLACE(p_ratio_list, ' ', ''))//
-- p_isdefault 1: the listed ratios become the user's defaults of their products, in place of
-- earlier ones; 0: they stop being the user's defaults.
CREATE OR REPLACE PROCEDURE UpdateMixRatioPreferences(p_ratio_list VARCHAR(4000), p_userid BINARY(16), p_isdefault INT)
BEGIN
  DELETE d FROM LANNERO.pref_ratios_default d JOIN LANNERO.mix_ratio r ON r.ratio_id = d.ratio_id
    JOIN LANNERO.mix_ratio s ON FIND_IN_SET(s.ratio_id, REPLACE(p_ratio_list, ' ', ''))
  WHERE d.user_id = p_userid AND (r.ratio_id = s.ratio_id
    OR p_isdefault = 1 AND r.product_id = s.product_id AND r.brand_id = s.brand_id AND r.category_id <=> s.category_id);
  IF p_isdefault = 1 THEN
    INSERT INTO LANNERO.pref_ratios_default (user_id, ratio_id) SELECT p_userid, ratio_id FROM LANNERO.mix_ratio
    WHERE FIND_IN_SET(ratio_id, REPLACE(p_ratio_list, ' ', ''));
  END IF;
END//

-- Every product, with the user's container size and cost when the user saved one (is_checked).
CREATE OR REPLACE PROCEDURE GetProductCosts(P_userID BINARY(16), P_applicationID INT)
  SELECT p.product_id, p.product_name, c.container_size AS product_container_size, COALESCE(c.product_cost, 0) AS product_cost,
    c.user_id IS NOT NULL AS is_checked, COALESCE(c.is_additive, p.is_additive) AS is_additive
  FROM LANNERO.product p LEFT JOIN LANNERO.product_cost c ON c.product_id = p.product_id AND c.user_id = P_userID
    AND c.application_id = P_applicationID ORDER BY p.product_id//
CREATE OR REPLACE PROCEDURE GetProductContainerSizes(P_userID BINARY(16), P_applicationID INT)
  SELECT size_id AS product_id, size_name AS product_name FROM LANNERO.container_size WHERE application_id = P_applicationID
  ORDER BY volume_in_gallon//
CREATE OR REPLACE PROCEDURE GetProductContainerSizeById(p_size_id INT, P_applicationID INT)
  SELECT size_id, size_name, volume_in_gallon, density_required FROM LANNERO.container_size
  WHERE size_id = p_size_id AND application_id = P_applicationID//
CREATE OR REPLACE PROCEDURE AddProductCost(p_productid VARCHAR(20), p_containerSize INT, p_productCost DECIMAL(14,4),
  p_isAdditive INT, p_userid BINARY(16), p_applicationid INT, p_productGalCost DECIMAL(14,4))
  INSERT INTO LANNERO.product_cost (user_id, application_id, product_id, container_size, product_cost, gal_cost, is_additive)
  VALUES (p_userid, p_applicationid, p_productid, p_containerSize, p_productCost, p_productGalCost, p_isAdditive)//
CREATE OR REPLACE PROCEDURE UpdateProductCost(p_productid VARCHAR(20), p_containerSize INT, p_productCost DECIMAL(14,4),
  p_userid BINARY(16), p_applicationid INT, p_productGalCost DECIMAL(14,4))
  UPDATE LANNERO.product_cost SET container_size = p_containerSize, product_cost = p_productCost, gal_cost = p_productGalCost
  WHERE user_id = p_userid AND application_id = p_applicationid AND product_id = p_productid//
CREATE OR REPLACE PROCEDURE DeleteProductCost(p_productid VARCHAR(20), p_containerSize INT, p_userid BINARY(16), p_applicationid INT)
  DELETE FROM LANNERO.product_cost WHERE user_id = p_userid AND application_id = p_applicationid AND product_id = p_productid//

-- Every product category with the user's setting, else not required at the category's default.
CREATE OR REPLACE PROCEDURE GetRefinishHoursSettings(p_user_id BINARY(16), p_culture VARCHAR(10))
  SELECT c.category_code AS product_category_code, c.category_name AS product_category_name,
    COALESCE(s.required, 0) AS refinish_hours_required, COALESCE(s.adjustment, c.ounces_per_refinish_hour) AS ouncesperrefinishhour
  FROM LANNERO.product_category c LEFT JOIN LANNERO.pref_refinish s ON s.category_code = c.category_code AND s.user_id = p_user_id
  ORDER BY c.category_code//
CREATE OR REPLACE PROCEDURE DeleteRefinishHourPreferences(p_user_id BINARY(16))
  DELETE FROM LANNERO.pref_refinish WHERE user_id = p_user_id//
CREATE OR REPLACE PROCEDURE InsertRefinishHourSetting(p_user_id BINARY(16), p_category_code VARCHAR(20), p_required INT, p_adjustment DECIMAL(10,2))
  INSERT INTO LANNERO.pref_refinish (user_id, category_code, required, adjustment) VALUES (p_user_id, p_category_code, p_required, p_adjustment)//
CREATE OR REPLACE PROCEDURE GetRefinishHoursEnabledFlag(p_user_id BINARY(16), OUT enabledFlag INT)
  SET enabledFlag = COALESCE((SELECT enabled FROM LANNERO.pref_refinish_enabled WHERE user_id = p_user_id), 0)//
CREATE OR REPLACE PROCEDURE UpdateRefinishHoursEnabledFlag(p_user_id BINARY(16), p_enabledFlag INT)
  INSERT INTO LANNERO.pref_refinish_enabled (user_id, enabled) VALUES (p_user_id, p_enabledFlag)
  ON DUPLICATE KEY UPDATE enabled = p_enabledFlag//

-- VOC switches, off until set: VOC (tracking), SB, VC, PC (the spray-booth, vehicle-category and
-- product-category lists).
CREATE OR REPLACE PROCEDURE voc_switch(p_switch VARCHAR(3), p_user_id BINARY(16), p_applicationid INT, OUT v INT)
  SET v = COALESCE((SELECT s.enabled FROM LANNERO.pref_voc s WHERE s.user_id = p_user_id
    AND s.application_id = p_applicationid AND s.switch_name = p_switch), 0)//
CREATE OR REPLACE PROCEDURE voc_set_switch(p_switch VARCHAR(3), p_user_id BINARY(16), p_applicationid INT, p_on INT, OUT n INT)
BEGIN
  INSERT INTO LANNERO.pref_voc (user_id, application_id, switch_name, enabled) VALUES (p_user_id, p_applicationid, p_switch, p_on)
  ON DUPLICATE KEY UPDATE enabled = p_on;
  SET n = 1;
END//
CREATE OR REPLACE PROCEDURE GetVocManagementPreference(p_user_id BINARY(16), p_applicationid INT, OUT enabled INT)
  CALL voc_switch('VOC', p_user_id, p_applicationid, enabled)//
CREATE OR REPLACE PROCEDURE GetVocSprayBoothPref(p_user_id BINARY(16), p_applicationid INT, OUT enabled INT)
  CALL voc_switch('SB', p_user_id, p_applicationid, enabled)//
CREATE OR REPLACE PROCEDURE GetVocVehicleCategoryPref(p_user_id BINARY(16), p_applicationid INT, OUT enabled INT)
  CALL voc_switch('VC', p_user_id, p_applicationid, enabled)//
CREATE OR REPLACE PROCEDURE GetVocProductCategoryPref(p_user_id BINARY(16), p_applicationid INT, OUT enabled INT)
  CALL voc_switch('PC', p_user_id, p_applicationid, enabled)//
CREATE OR REPLACE PROCEDURE UpdateVocManagementPref(p_user_id BINARY(16), p_applicationid INT, p_enabled INT, OUT rows_updated INT)
  CALL voc_set_switch('VOC', p_user_id, p_applicationid, p_enabled, rows_updated)//
CREATE OR REPLACE PROCEDURE UpdateVocSprayBoothPref(p_user_id BINARY(16), p_applicationid INT, p_enabled INT, OUT rows_updated INT)
  CALL voc_set_switch('SB', p_user_id, p_applicationid, p_enabled, rows_updated)//
CREATE OR REPLACE PROCEDURE UpdateVocVehicleCategoryPref(p_user_id BINARY(16), p_applicationid INT, p_enabled INT, OUT rows_updated INT)
  CALL voc_set_switch('VC', p_user_id, p_applicationid, p_enabled, rows_updated)//
CREATE OR REPLACE PROCEDURE UpdateVocProductCategoryPref(p_user_id BINARY(16), p_applicationid INT, p_enabled INT, OUT rows_updated INT)
  CALL voc_set_switch('PC', p_user_id, p_applicationid, p_enabled, rows_updated)//

-- The user's VOC lists: the items not deleted, by name. A name already in the list is not added
-- again; a deleted item keeps its row (deleted 1) and stops being the default.
CREATE OR REPLACE PROCEDURE voc_list(p_type CHAR(2), p_user_id BINARY(16), p_applicationid INT)
  SELECT id AS Id, name AS NAME, is_default FROM LANNERO.pref_voc_list WHERE user_id = p_user_id
    AND application_id = p_applicationid AND list_type = p_type AND deleted = 0 ORDER BY name//
CREATE OR REPLACE PROCEDURE voc_insert(p_type CHAR(2), p_user_id BINARY(16), p_applicationid INT, p_name VARCHAR(100), OUT n INT)
BEGIN
  INSERT INTO LANNERO.pref_voc_list (user_id, application_id, list_type, name) SELECT p_user_id, p_applicationid, p_type, p_name
  FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM LANNERO.pref_voc_list WHERE user_id = p_user_id AND application_id = p_applicationid
    AND list_type = p_type AND deleted = 0 AND name = p_name);
  SET n = ROW_COUNT();
END//
CREATE OR REPLACE PROCEDURE voc_change(p_type CHAR(2), p_user_id BINARY(16), p_applicationid INT, p_id INT, p_name VARCHAR(100),
  p_delete INT, OUT n INT)
BEGIN
  UPDATE LANNERO.pref_voc_list SET name = IF(p_delete, name, p_name), deleted = p_delete, is_default = IF(p_delete, 0, is_default)
  WHERE id = p_id AND user_id = p_user_id AND application_id = p_applicationid AND list_type = p_type AND deleted = 0;
  SET n = ROW_COUNT();
END//
CREATE OR REPLACE PROCEDURE voc_default(p_type CHAR(2), p_user_id BINARY(16), p_applicationid INT, p_id INT)
  IF EXISTS (SELECT 1 FROM LANNERO.pref_voc_list WHERE id = p_id AND user_id = p_user_id AND application_id = p_applicationid
      AND list_type = p_type AND deleted = 0) THEN
    UPDATE LANNERO.pref_voc_list SET is_default = (id = p_id) WHERE user_id = p_user_id AND application_id = p_applicationid
      AND list_type = p_type AND deleted = 0;
  END IF//
CREATE OR REPLACE PROCEDURE GetVocSprayBoothList(p_user_id BINARY(16), p_applicationid INT) CALL voc_list('SB', p_user_id, p_applicationid)//
CREATE OR REPLACE PROCEDURE GetVocVehicleCategoryList(p_user_id BINARY(16), p_applicationid INT) CALL voc_list('VC', p_user_id, p_applicationid)//
CREATE OR REPLACE PROCEDURE GetVocProductCategoryList(p_user_id BINARY(16), p_applicationid INT) CALL voc_list('PC', p_user_id, p_applicationid)//
CREATE OR REPLACE PROCEDURE InsertVocSprayBooth(p_user_id BINARY(16), p_applicationid INT, p_name VARCHAR(100), OUT rows_inserted INT)
  CALL voc_insert('SB', p_user_id, p_applicationid, p_name, rows_inserted)//
CREATE OR REPLACE PROCEDURE InsertVocVehicleCategory(p_user_id BINARY(16), p_applicationid INT, p_name VARCHAR(100), OUT rows_inserted INT)
  CALL voc_insert('VC', p_user_id, p_applicationid, p_name, rows_inserted)//
CREATE OR REPLACE PROCEDURE InsertVocProductCategory(p_user_id BINARY(16), p_applicationid INT, p_name VARCHAR(100), OUT rows_inserted INT)
  CALL voc_insert('PC', p_user_id, p_applicationid, p_name, rows_inserted)//
CREATE OR REPLACE PROCEDURE UpdateVocSprayBooth(p_user_id BINARY(16), p_applicationid INT, p_id INT, p_name VARCHAR(100), OUT rows_updated INT)
  CALL voc_change('SB', p_user_id, p_applicationid, p_id, p_name, 0, rows_updated)//
CREATE OR REPLACE PROCEDURE UpdateVocVehicleCategory(p_user_id BINARY(16), p_applicationid INT, p_id INT, p_name VARCHAR(100), OUT rows_updated INT)
  CALL voc_change('VC', p_user_id, p_applicationid, p_id, p_name, 0, rows_updated)//
CREATE OR REPLACE PROCEDURE UpdateVocProductCategory(p_user_id BINARY(16), p_applicationid INT, p_id INT, p_name VARCHAR(100), OUT rows_updated INT)
  CALL voc_change('PC', p_user_id, p_applicationid, p_id, p_name, 0, rows_updated)//
CREATE OR REPLACE PROCEDURE DeleteVocSprayBooth(p_user_id BINARY(16), p_applicationid INT, p_id INT, OUT rows_deleted INT)
  CALL voc_change('SB', p_user_id, p_applicationid, p_id, NULL, 1, rows_deleted)//
CREATE OR REPLACE PROCEDURE DeleteVocVehicleCategory(p_user_id BINARY(16), p_applicationid INT, p_id INT, OUT rows_deleted INT)
  CALL voc_change('VC', p_user_id, p_applicationid, p_id, NULL, 1, rows_deleted)//
CREATE OR REPLACE PROCEDURE DeleteVocProductCategory(p_user_id BINARY(16), p_applicationid INT, p_id INT, OUT rows_deleted INT)
  CALL voc_change('PC', p_user_id, p_applicationid, p_id, NULL, 1, rows_deleted)//
CREATE OR REPLACE PROCEDURE MakeDefaultVocSprayBooth(p_user_id BINARY(16), p_applicationid INT, p_id INT)
  CALL voc_default('SB', p_user_id, p_applicationid, p_id)//
CREATE OR REPLACE PROCEDURE MakeDefaultVocVehicleCategory(p_user_id BINARY(16), p_applicationid INT, p_id INT)
  CALL voc_default('VC', p_user_id, p_applicationid, p_id)//
CREATE OR REPLACE PROCEDURE MakeDefaultVocProductCategory(p_user_id BINARY(16), p_applicationid INT, p_id INT)
  CALL voc_default('PC', p_user_id, p_applicationid, p_id)//

-- The name of a currency; with no code, of the user's own currency.
CREATE OR REPLACE PROCEDURE GetCurrencyName(p_user_id BINARY(16), p_currency_code VARCHAR(3))
  SELECT currency_name FROM LANNERO.currency WHERE currency_code = COALESCE(NULLIF(p_currency_code, ''),
    (SELECT currency_code FROM LANNERO.lannero_users WHERE userid = p_user_id))//

DELIMITER ;
