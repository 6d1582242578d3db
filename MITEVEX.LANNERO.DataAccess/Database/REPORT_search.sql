-- REPORT, the search part: where a formula is used.
CREATE DATABASE IF NOT EXISTS REPORT;
USE REPORT;
DELIMITER //

-- The vehicles (manufacturer, model, colour code) that use formula p_formula_number, grouped by
-- manufacturer; when p_alt_no is a custom formula, its own usages (a standard or the user's own make).
CREATE OR REPLACE PROCEDURE GetManufacturerWithColorCode(p_formula_number VARCHAR(40), p_alt_no VARCHAR(20), p_app_id INT)
  IF EXISTS (SELECT 1 FROM LANNERO.custom_master WHERE custom_master_id = p_alt_no AND app_id = p_app_id AND deleted_ind = 0) THEN
    SELECT DISTINCT IFNULL(u.mfg_id, u.custom_mfg_master_id) div_cd, IFNULL(m.mfg_name, c.mfg_desc) div_cd_combo, u.vin_code,
      'custom' usage_type, NULL mdl_cd, NULL mdl_dsc
    FROM LANNERO.custom_usage u LEFT JOIN LANNERO.manufacturer m ON m.mfg_id = u.mfg_id
      LEFT JOIN LANNERO.custom_mfg_master c ON c.custom_mfg_master_id = u.custom_mfg_master_id
    WHERE u.custom_master_id = p_alt_no ORDER BY div_cd_combo, div_cd;
  ELSE
  SELECT DISTINCT u.mfg_id div_cd, m.mfg_name div_cd_combo, u.ext_cd vin_code, 'standard' usage_type, u.model_id mdl_cd,
    d.model_name mdl_dsc
  FROM LANNERO.formula f JOIN LANNERO.formula_usage u ON u.unique_formula_number = f.unique_formula_number
    JOIN LANNERO.manufacturer m ON m.mfg_id = u.mfg_id
    LEFT JOIN LANNERO.model d ON d.mfg_id = u.mfg_id AND d.model_id = u.model_id
  WHERE f.formula_number = p_formula_number AND f.app_id = p_app_id
  ORDER BY div_cd_combo, div_cd, mdl_dsc;
  END IF//

DELIMITER ;
