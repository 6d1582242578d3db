-- REPORT, the search part (issue 8): where a formula is used.
CREATE DATABASE IF NOT EXISTS REPORT;
USE REPORT;
DELIMITER //

-- The vehicles (manufacturer, model, colour code) that use formula p_formula_number, grouped by
-- manufacturer.
CREATE OR REPLACE PROCEDURE GetManufacturerWithColorCode(p_formula_number VARCHAR(40), p_alt_no VARCHAR(20), p_app_id INT)
  SELECT DISTINCT u.mfg_id div_cd, m.mfg_name div_cd_combo, u.ext_cd vin_code, 'standard' usage_type, u.model_id mdl_cd,
    d.model_name mdl_dsc
  FROM LANNERO.formula f JOIN LANNERO.formula_usage u ON u.unique_formula_number = f.unique_formula_number
    JOIN LANNERO.manufacturer m ON m.mfg_id = u.mfg_id
    LEFT JOIN LANNERO.model d ON d.mfg_id = u.mfg_id AND d.model_id = u.model_id
  WHERE f.formula_number = p_formula_number AND f.app_id = p_app_id
  ORDER BY div_cd_combo, div_cd, mdl_dsc//

DELIMITER ;
