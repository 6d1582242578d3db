-- SCALE_PKG: the scale queue and recorded mixes. Tables: tables_scale.sql.
CREATE DATABASE IF NOT EXISTS SCALE_PKG;
USE SCALE_PKG;
DELIMITER //

CREATE OR REPLACE PROCEDURE ADD_MIX_QUEUE_ITEM(p_mix_que_id INT, p_guid VARCHAR(36), p_unique_formula_number INT,
  p_sls_no VARCHAR(40), p_ql_cd VARCHAR(20), p_mix_uom VARCHAR(20), p_mix_quantity DECIMAL(14,4), p_mix_account_id INT,
  p_mfg_code VARCHAR(40), p_mfg_id VARCHAR(20), p_mfg_model VARCHAR(20), p_vin_code VARCHAR(40), p_vehicle_part VARCHAR(20),
  p_container_uom VARCHAR(20), p_brd_id VARCHAR(20), p_alt_no VARCHAR(20), p_prd_typ VARCHAR(20), p_category_code VARCHAR(20),
  p_label_id VARCHAR(20), p_ratio_id INT, p_ro_number VARCHAR(50), p_label_message1 VARCHAR(100), p_label_message2 VARCHAR(100),
  p_label_message3 VARCHAR(100), p_label_message4 VARCHAR(100), p_label_message5 VARCHAR(100), p_label_message6 VARCHAR(100),
  p_repair_customer_name VARCHAR(100), p_remove_after_success TINYINT, p_print_label TINYINT, p_label_copies INT,
  p_custom_mfg_indicator TINYINT, p_voc_spray_booth_id INT, p_voc_vehicle_category_id INT, p_voc_product_category_id INT,
  p_rh_refinish_hours DECIMAL(10,2), p_rh_category_code VARCHAR(20), p_spectral_id INT, p_color_name VARCHAR(100))
BEGIN
  -- A new item goes to the end of its account's queue; p_mix_que_id of a new mix is 0 and the id is generated.
  INSERT INTO LANNERO.mix_queue (que_guid, que_sequence, mix_account_id, unique_formula_number, sls_no, ql_cd, uom_code,
    mix_quantity, mfg_code, manufacturer, mfg_model, vin_code, vehicle_part, container_code, brd_id, alt_no, product_type,
    category_code, label_id, ratio_id, ro_number, label_message1, label_message2, label_message3, label_message4,
    label_message5, label_message6, repair_customer_name, remove_after_success, print_label, label_copies,
    custom_mfg_indicator, voc_spray_booth_id, voc_vehicle_category_id, voc_product_category_id, rh_refinish_hours,
    rh_category_code, spectral_id, color_name)
  SELECT p_guid, COALESCE(MAX(que_sequence), 0) + 1, p_mix_account_id, p_unique_formula_number, p_sls_no, p_ql_cd, p_mix_uom,
    COALESCE(p_mix_quantity, 0), p_mfg_code, p_mfg_id, p_mfg_model, p_vin_code, p_vehicle_part, p_container_uom, p_brd_id,
    p_alt_no, p_prd_typ, p_category_code, p_label_id, p_ratio_id, p_ro_number, p_label_message1, p_label_message2,
    p_label_message3, p_label_message4, p_label_message5, p_label_message6, p_repair_customer_name,
    COALESCE(p_remove_after_success, 0), COALESCE(p_print_label, 0), COALESCE(p_label_copies, 0),
    COALESCE(p_custom_mfg_indicator, 0), p_voc_spray_booth_id, p_voc_vehicle_category_id, p_voc_product_category_id,
    p_rh_refinish_hours, p_rh_category_code, COALESCE(p_spectral_id, 0), p_color_name
  FROM LANNERO.mix_queue WHERE mix_account_id = p_mix_account_id;
END//

CREATE OR REPLACE PROCEDURE UPDATE_MIX_QUEUE_ITEM(p_mix_que_id INT, p_mix_uom VARCHAR(20), p_mix_quantity DECIMAL(14,4),
  p_mix_account_id INT, p_mfg_code VARCHAR(40), p_mfg_id VARCHAR(20), p_mfg_model VARCHAR(20), p_vin_code VARCHAR(40),
  p_vehicle_part VARCHAR(20), p_container_uom VARCHAR(20), p_ro_number VARCHAR(50), p_label_message1 VARCHAR(100),
  p_label_message2 VARCHAR(100), p_label_message3 VARCHAR(100), p_label_message4 VARCHAR(100), p_label_message5 VARCHAR(100),
  p_label_message6 VARCHAR(100), p_repair_customer_name VARCHAR(100), p_remove_after_success TINYINT, p_print_label TINYINT,
  p_label_copies INT, p_custom_mfg_indicator TINYINT, p_voc_spray_booth_id INT, p_voc_vehicle_category_id INT,
  p_voc_product_category_id INT, p_rh_refinish_hours DECIMAL(10,2), p_rh_category_code VARCHAR(20), p_color_name VARCHAR(100))
BEGIN
  UPDATE LANNERO.mix_queue SET uom_code = p_mix_uom, mix_quantity = COALESCE(p_mix_quantity, 0),
    mix_account_id = p_mix_account_id, mfg_code = p_mfg_code, manufacturer = p_mfg_id, mfg_model = p_mfg_model,
    vin_code = p_vin_code, vehicle_part = p_vehicle_part, container_code = p_container_uom, ro_number = p_ro_number,
    label_message1 = p_label_message1, label_message2 = p_label_message2, label_message3 = p_label_message3,
    label_message4 = p_label_message4, label_message5 = p_label_message5, label_message6 = p_label_message6,
    repair_customer_name = p_repair_customer_name, remove_after_success = COALESCE(p_remove_after_success, 0),
    print_label = COALESCE(p_print_label, 0), label_copies = COALESCE(p_label_copies, 0),
    custom_mfg_indicator = COALESCE(p_custom_mfg_indicator, 0), voc_spray_booth_id = p_voc_spray_booth_id,
    voc_vehicle_category_id = p_voc_vehicle_category_id, voc_product_category_id = p_voc_product_category_id,
    rh_refinish_hours = p_rh_refinish_hours, rh_category_code = p_rh_category_code, color_name = p_color_name
  WHERE mix_que_id = p_mix_que_id;
END//

CREATE OR REPLACE PROCEDURE GET_MIX_QUEUE_RECORD(p_mix_que_id INT, p_application_id INT)
BEGIN
  SELECT q.mix_que_id, q.que_sequence, q.mix_account_id, q.date_created, q.unique_formula_number, q.alt_no, q.label_id,
    q.brd_id, q.ql_cd, f.formula_number, q.sls_no, q.ratio_id, q.mix_quantity, q.uom_code, q.container_code,
    q.manufacturer, q.mfg_code, q.ro_number, q.repair_customer_name, q.label_message1, q.label_message2, q.label_message3,
    q.label_message4, q.label_message5, q.label_message6, q.remove_after_success, q.product_type, q.voc_spray_booth_id,
    q.voc_vehicle_category_id, q.voc_product_category_id, q.mfg_model, q.vin_code, q.vehicle_part, q.category_code,
    q.print_label, q.label_copies, q.rh_refinish_hours, q.custom_mfg_indicator, q.spectral_id
  FROM LANNERO.mix_queue q LEFT JOIN LANNERO.formula f ON f.unique_formula_number = q.unique_formula_number
  WHERE q.mix_que_id = p_mix_que_id;
END//

-- availablecode: '0' when the mix can be made, '1' when its formula is no longer in the catalogue
-- (a custom one, alternate number over two characters, in custom_master), '2' when its mix ratio is not.
CREATE OR REPLACE PROCEDURE GETSCALEQUEUE(p_mix_account_id INT)
BEGIN
  SELECT CASE WHEN q.unique_formula_number IS NOT NULL AND f.unique_formula_number IS NULL
        OR CHAR_LENGTH(q.alt_no) > 2 AND c.custom_master_id IS NULL THEN '1'
      WHEN q.ratio_id > 0 AND r.ratio_id IS NULL THEN '2' ELSE '0' END AS availablecode,
    q.ratio_id AS ratioID, q.mixable AS isMixable, q.mix_que_id AS mixqueueid, q.que_sequence AS mixQueueSequenceID,
    q.date_created AS dateCreated, q.unique_formula_number, q.alt_no AS alternateNumber, q.label_id AS labelid,
    q.brd_id AS BrandId, q.ql_cd AS qualityID, f.formula_number AS formulaNumber, q.sls_no AS salesNumber,
    q.mix_quantity AS mixQuantity, q.uom_code AS unitOfMeasureID, q.container_code AS containerID, q.manufacturer AS mfgId,
    IF(q.custom_mfg_indicator, cm.mfg_desc, m.mfg_name) AS mfgDescription, q.mfg_code AS mfgColorCode, q.ro_number AS roNumber,
    q.repair_customer_name AS repairCustomerName, q.label_message1 AS labelMessage1, q.label_message2 AS labelMessage2,
    q.label_message3 AS labelMessage3, q.label_message4 AS labelMessage4, q.label_message5 AS labelMessage5,
    q.label_message6 AS labelMessage6, q.remove_after_success AS removeAfterSuccessfulMix, q.product_type AS productType,
    q.voc_spray_booth_id, q.voc_vehicle_category_id, q.voc_product_category_id, q.color_name,
    u.beg_year, u.end_year, q.custom_mfg_indicator
  FROM LANNERO.mix_queue q
    LEFT JOIN LANNERO.formula f ON f.unique_formula_number = q.unique_formula_number
    LEFT JOIN LANNERO.custom_master c ON CHAR_LENGTH(q.alt_no) > 2 AND c.custom_master_id = q.alt_no AND c.deleted_ind = 0
    LEFT JOIN LANNERO.mix_ratio r ON r.ratio_id = q.ratio_id
    LEFT JOIN LANNERO.manufacturer m ON m.mfg_id = q.manufacturer
    LEFT JOIN LANNERO.custom_mfg_master cm ON cm.custom_mfg_master_id = q.manufacturer
    LEFT JOIN (SELECT unique_formula_number, mfg_id, MIN(beg_year) beg_year, MAX(end_year) end_year
               FROM LANNERO.formula_usage GROUP BY unique_formula_number, mfg_id) u
      ON u.unique_formula_number = q.unique_formula_number AND u.mfg_id = q.manufacturer
  WHERE q.mix_account_id = p_mix_account_id
  ORDER BY q.que_sequence;
END//

CREATE OR REPLACE PROCEDURE GETSCALEQUEUECOUNT(p_mix_account_id INT, p_app_id INT)
BEGIN
  SELECT COUNT(*) AS scale_queue_count FROM LANNERO.mix_queue WHERE mix_account_id = p_mix_account_id;
END//

-- Swaps the item with its neighbour in the account's queue: 'UP' (or 'U') towards the front,
-- anything else towards the back. At either end nothing moves.
CREATE OR REPLACE PROCEDURE UPDATESCALEQUEUESEQUENCE(p_mix_account_id INT, p_mix_queue_id INT, p_up_down VARCHAR(10))
BEGIN
  DECLARE v_seq, v_other_id, v_other_seq INT;
  SELECT que_sequence INTO v_seq FROM LANNERO.mix_queue WHERE mix_que_id = p_mix_queue_id AND mix_account_id = p_mix_account_id;
  IF UPPER(LEFT(p_up_down, 1)) = 'U' THEN
    SELECT mix_que_id, que_sequence INTO v_other_id, v_other_seq FROM LANNERO.mix_queue
    WHERE mix_account_id = p_mix_account_id AND que_sequence < v_seq ORDER BY que_sequence DESC LIMIT 1;
  ELSE
    SELECT mix_que_id, que_sequence INTO v_other_id, v_other_seq FROM LANNERO.mix_queue
    WHERE mix_account_id = p_mix_account_id AND que_sequence > v_seq ORDER BY que_sequence LIMIT 1;
  END IF;
  IF v_other_id IS NOT NULL THEN
    UPDATE LANNERO.mix_queue SET que_sequence = IF(mix_que_id = p_mix_queue_id, v_other_seq, v_seq)
    WHERE mix_que_id IN (p_mix_queue_id, v_other_id);
  END IF;
END//

-- 1 while the item is queued and available, else 0.
CREATE OR REPLACE PROCEDURE check_mix_availability(p_mix_queue_id INT, OUT p_avilable INT)
BEGIN
  SELECT COUNT(*) INTO p_avilable FROM LANNERO.mix_queue WHERE mix_que_id = p_mix_queue_id AND available = 1;
END//

CREATE OR REPLACE PROCEDURE UPDATEAVAILABILITY(p_mix_que_id INT, p_mixable INT, p_available INT)
BEGIN
  UPDATE LANNERO.mix_queue SET mixable = p_mixable, available = p_available WHERE mix_que_id = p_mix_que_id;
END//

CREATE OR REPLACE PROCEDURE GETSCALEQUEUEUSAGE(p_mix_que_id INT, p_application_id INT)
BEGIN
  SELECT IF(q.custom_mfg_indicator, cm.mfg_desc, m.mfg_name) AS manufacturer, q.mfg_code AS manufacturer_code, q.color_name, u.beg_year, u.end_year,
    q.vin_code AS vin_number
  FROM LANNERO.mix_queue q
    LEFT JOIN LANNERO.manufacturer m ON m.mfg_id = q.manufacturer
    LEFT JOIN LANNERO.custom_mfg_master cm ON cm.custom_mfg_master_id = q.manufacturer
    LEFT JOIN (SELECT unique_formula_number, mfg_id, MIN(beg_year) beg_year, MAX(end_year) end_year
               FROM LANNERO.formula_usage GROUP BY unique_formula_number, mfg_id) u
      ON u.unique_formula_number = q.unique_formula_number AND u.mfg_id = q.manufacturer
  WHERE q.mix_que_id = p_mix_que_id;
END//

CREATE OR REPLACE PROCEDURE DELETEMIXFROMQUEUE(p_mix_queue_id INT)
BEGIN
  DELETE FROM LANNERO.mix_queue WHERE mix_que_id = p_mix_queue_id;
END//

-- Writes the job header of a recorded mix and returns its new id as the only row.
CREATE OR REPLACE PROCEDURE SAVESCALEMIXJOB(p_mix_account_id INT, p_scale_model VARCHAR(50), p_scale_serial_number VARCHAR(50),
  p_scale_software_version VARCHAR(50), p_lead_percentage DECIMAL(18,6), p_volatile_organic_compound DECIMAL(18,6),
  p_non_volatile_material DECIMAL(18,6), p_gram_weight DECIMAL(18,6), p_fm_lbl_id VARCHAR(20), p_mix_que_id INT,
  p_fma_alt_no VARCHAR(20), p_fq_ql_cd VARCHAR(20), p_fm_prd_typ VARCHAR(20), p_cat_cd VARCHAR(20), p_ratio_id VARCHAR(20),
  p_cadmium_count DECIMAL(18,6), p_chromate_count DECIMAL(18,6), p_non_volatile_volume DECIMAL(18,6),
  p_volatile_organic_less DECIMAL(18,6), p_percent_of_volume_exempt DECIMAL(18,6), p_fm_brd_id VARCHAR(20),
  p_transaction_id VARCHAR(36), p_fma_sls_no VARCHAR(40), p_vhaps_coating DECIMAL(18,6), p_vhaps_solids DECIMAL(18,6),
  p_aborted SMALLINT, p_start_date DATETIME, p_recalculated SMALLINT, p_mix_uom VARCHAR(20), p_mfg_code VARCHAR(40),
  p_manufacturer VARCHAR(20), p_ro_number VARCHAR(50), p_repair_customer_name VARCHAR(100), p_label_message1 VARCHAR(100),
  p_label_message2 VARCHAR(100), p_label_message3 VARCHAR(100), p_label_message4 VARCHAR(100), p_label_message5 VARCHAR(100),
  p_label_message6 VARCHAR(100), p_vin_code VARCHAR(40), p_mfg_model VARCHAR(20), p_vehicle_part VARCHAR(20),
  p_voc_spray_booth_id VARCHAR(20), p_voc_vehicle_category_id VARCHAR(20), p_voc_product_category_id VARCHAR(20),
  p_rh_refinish_hours DECIMAL(10,2), p_mixed_offline INT, p_custom_mfg_indicator TINYINT, p_unique_formula_number INT,
  p_spectral_id INT)
BEGIN
  INSERT INTO LANNERO.mix_job (mix_account_id, scale_model, scale_serial_number, scale_software_version, lead_percentage,
    volatile_organic_compound, non_volatile_material, gram_weight, label_id, mix_que_id, alt_no, ql_cd, product_type,
    category_code, ratio_id, cadmium_count, chromate_count, non_volatile_volume, volatile_organic_less,
    percent_of_volume_exempt, brd_id, transaction_id, sls_no, vhaps_coating, vhaps_solids, aborted, date_created,
    recalculated, uom_code, mfg_code, manufacturer, ro_number, repair_customer_name, label_message1, label_message2,
    label_message3, label_message4, label_message5, label_message6, vin_code, mfg_model, vehicle_part, voc_spray_booth_id,
    voc_vehicle_category_id, voc_product_category_id, rh_refinish_hours, mixed_offline, custom_mfg_indicator,
    unique_formula_number, spectral_id)
  VALUES (p_mix_account_id, p_scale_model, p_scale_serial_number, p_scale_software_version, p_lead_percentage,
    p_volatile_organic_compound, p_non_volatile_material, COALESCE(p_gram_weight, 0), p_fm_lbl_id, p_mix_que_id, p_fma_alt_no,
    p_fq_ql_cd, p_fm_prd_typ, p_cat_cd, p_ratio_id, p_cadmium_count, p_chromate_count, p_non_volatile_volume,
    p_volatile_organic_less, p_percent_of_volume_exempt, p_fm_brd_id, p_transaction_id, p_fma_sls_no, p_vhaps_coating,
    p_vhaps_solids, COALESCE(p_aborted, 0), COALESCE(p_start_date, NOW()), COALESCE(p_recalculated, 0), p_mix_uom, p_mfg_code,
    p_manufacturer, p_ro_number, p_repair_customer_name, p_label_message1, p_label_message2, p_label_message3,
    p_label_message4, p_label_message5, p_label_message6, p_vin_code, p_mfg_model, p_vehicle_part,
    NULLIF(p_voc_spray_booth_id, ''), NULLIF(p_voc_vehicle_category_id, ''), NULLIF(p_voc_product_category_id, ''),
    p_rh_refinish_hours, COALESCE(p_mixed_offline, 0), p_custom_mfg_indicator, p_unique_formula_number,
    COALESCE(p_spectral_id, 0));
  SELECT LAST_INSERT_ID() AS mix_job_id;
END//

CREATE OR REPLACE PROCEDURE SAVESCALEMIXFACTS(p_mx_rex VARCHAR(40), p_mix_job_id INT, p_pour INT,
  p_actual_weight DECIMAL(18,6), p_target_weight DECIMAL(18,6), p_duration INT, p_actual_gal_qty DECIMAL(18,6),
  p_target_gal_qty DECIMAL(18,6), p_fx_ql_cd VARCHAR(20), p_mix_fact_start_date DATETIME,
  p_ingredient_sales_number VARCHAR(40), p_ingredient_name VARCHAR(100), p_us_gal_cost DECIMAL(18,4),
  p_canadian_gal_cost DECIMAL(18,4), p_us_cost DECIMAL(18,4), p_canadian_cost DECIMAL(18,4), p_eu_cost DECIMAL(18,4),
  p_eu_gal_cost DECIMAL(18,4))
BEGIN
  INSERT INTO LANNERO.mix_fact (rex, mix_job_id, pour, actual_weight, target_weight, duration, actual_gal_qty,
    target_gal_qty, ql_cd, start_date, ingredient_sales_number, ingredient_name, us_gal_cost, canadian_gal_cost, us_cost,
    canadian_cost, eu_cost, eu_gal_cost)
  VALUES (p_mx_rex, p_mix_job_id, p_pour, COALESCE(p_actual_weight, 0), COALESCE(p_target_weight, 0), p_duration,
    COALESCE(p_actual_gal_qty, 0), COALESCE(p_target_gal_qty, 0), p_fx_ql_cd, p_mix_fact_start_date,
    p_ingredient_sales_number, p_ingredient_name, p_us_gal_cost, p_canadian_gal_cost, p_us_cost, p_canadian_cost,
    p_eu_cost, p_eu_gal_cost);
END//

-- Totals of the job's pours: ingredients, weights, gallons, actual costs (the poured lines)
-- and target costs (target gallons at the gallon price).
CREATE OR REPLACE PROCEDURE UPDATE_MIX_JOB_WITH_FACT_AGGR(p_mix_job_id INT)
BEGIN
  UPDATE LANNERO.mix_job j JOIN (SELECT mix_job_id, COUNT(DISTINCT COALESCE(rex, ingredient_sales_number)) n,
      SUM(actual_weight) ag, SUM(target_weight) tg, SUM(actual_gal_qty) agal, SUM(target_gal_qty) tgal,
      COALESCE(SUM(us_cost), 0) us, COALESCE(SUM(canadian_cost), 0) can, COALESCE(SUM(eu_cost), 0) eu,
      COALESCE(SUM(target_gal_qty * us_gal_cost), 0) ust, COALESCE(SUM(target_gal_qty * canadian_gal_cost), 0) cant,
      COALESCE(SUM(target_gal_qty * eu_gal_cost), 0) eut
    FROM LANNERO.mix_fact WHERE mix_job_id = p_mix_job_id GROUP BY mix_job_id) f ON f.mix_job_id = j.mix_job_id
  SET j.number_of_ingredients = f.n, j.actual_grams = f.ag, j.target_grams = f.tg, j.actual_gallons = f.agal,
    j.target_gallons = f.tgal, j.us_cost = f.us, j.can_cost = f.can, j.eu_cost = f.eu, j.us_target_cost = f.ust,
    j.can_target_cost = f.cant, j.eu_target_cost = f.eut;
END//

DELIMITER ;
