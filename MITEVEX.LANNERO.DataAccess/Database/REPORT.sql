-- REPORT: mix history, the management, refinish-hours and mix-accuracy reports, and the
-- shop's accounts. A shop is a main account user (lannero_users.parent_userid); its mix accounts
-- are those of its users. Tables: tables_scale.sql. Dates are whole days, both ends included.
CREATE DATABASE IF NOT EXISTS REPORT;
USE REPORT;
DELIMITER //

CREATE OR REPLACE FUNCTION shop_user(p_user_id BINARY(16)) RETURNS BINARY(16) READS SQL DATA
  RETURN (SELECT parent_userid FROM LANNERO.lannero_users WHERE userid = p_user_id)//

CREATE OR REPLACE FUNCTION account_shop(p_mix_account_id INT) RETURNS BINARY(16) READS SQL DATA
  RETURN (SELECT lu.parent_userid FROM LANNERO.mix_account ma JOIN LANNERO.lannero_users lu ON lu.userid = ma.user_id
          WHERE ma.mix_account_id = p_mix_account_id)//

CREATE OR REPLACE FUNCTION account_name(p_mix_account_id INT) RETURNS VARCHAR(200) READS SQL DATA
  RETURN (SELECT COALESCE(NULLIF(CONCAT_WS(' ', lu.first_name, lu.last_name), ''), lu.company_name)
          FROM LANNERO.mix_account ma JOIN LANNERO.lannero_users lu ON lu.userid = ma.user_id
          WHERE ma.mix_account_id = p_mix_account_id)//

-- The mix accounts of the user's shop.
CREATE OR REPLACE PROCEDURE GetPaintersList(P_USER_ID BINARY(16))
  SELECT ma.mix_account_id, account_name(ma.mix_account_id) AS name
  FROM LANNERO.mix_account ma JOIN LANNERO.lannero_users lu ON lu.userid = ma.user_id
  WHERE lu.parent_userid = shop_user(P_USER_ID) ORDER BY name//

CREATE OR REPLACE PROCEDURE GetBranchEmployeeList(P_USER_ID BINARY(16))
  SELECT ma.mix_account_id, COALESCE(NULLIF(lu.first_name, ''), lu.company_name) AS first_name, lu.last_name
  FROM LANNERO.mix_account ma JOIN LANNERO.lannero_users lu ON lu.userid = ma.user_id
  WHERE lu.parent_userid = shop_user(P_USER_ID) ORDER BY lu.last_name, first_name//

CREATE OR REPLACE PROCEDURE GetRatings()
BEGIN
  SELECT rating_scale_id, description FROM LANNERO.rating_scale ORDER BY rating_scale_id;
END//

CREATE OR REPLACE PROCEDURE DeleteMixHistory(P_MIX_JOB_ID INT)
BEGIN
  DELETE FROM LANNERO.mix_fact WHERE mix_job_id = P_MIX_JOB_ID;
  DELETE FROM LANNERO.mix_job WHERE mix_job_id = P_MIX_JOB_ID;
END//

CREATE OR REPLACE PROCEDURE GetMixAccountIdForSelectedMix(p_mix_job_id VARCHAR(20))
BEGIN
  SELECT mix_account_id FROM LANNERO.mix_job WHERE mix_job_id = p_mix_job_id;
END//

-- One row per ingredient of the job, its pours added up.
CREATE OR REPLACE PROCEDURE GetMixHistoryRecipe(P_MIX_JOB_ID INT)
BEGIN
  SELECT mix_job_id, ingredient_sales_number AS mix_ingred_sls_no, ingredient_name AS mix_ingred_color_name,
    SUM(actual_weight) AS actual_weight, SUM(target_weight) AS target_weight,
    COALESCE(SUM(us_cost), 0) AS us_cost, COALESCE(SUM(canadian_cost), 0) AS can_cost
  FROM LANNERO.mix_fact WHERE mix_job_id = P_MIX_JOB_ID
  GROUP BY mix_job_id, ingredient_sales_number, ingredient_name ORDER BY MIN(mix_fact_id);
END//

CREATE OR REPLACE PROCEDURE GetMixHistoryRecipeForEurope(P_MIX_JOB_ID INT, p_user_id BINARY(16))
BEGIN
  SELECT mix_job_id, ingredient_sales_number AS mix_ingred_sls_no, ingredient_name AS mix_ingred_color_name,
    SUM(actual_weight) AS actual_weight, SUM(target_weight) AS target_weight,
    SUM(eu_cost) AS eu_cost, COALESCE(SUM(canadian_cost), 0) AS can_cost
  FROM LANNERO.mix_fact WHERE mix_job_id = P_MIX_JOB_ID
  GROUP BY mix_job_id, ingredient_sales_number, ingredient_name ORDER BY MIN(mix_fact_id);
END//

CREATE OR REPLACE PROCEDURE SaveMixHistoryHeader(P_MANUFACTURER INT, P_MFG_CODE VARCHAR(40), P_VIN_CODE VARCHAR(40),
  P_MFG_MODEL INT, P_VEHICLE_PART VARCHAR(20), P_MIX_JOB_ID INT, P_PERCENT_SPRAYED DECIMAL(6,2), P_VOC_SPRAY_BOOTH_ID INT,
  P_VOC_VEHICLE_CATEGORY_ID INT, P_VOC_PRODUCT_CATEGORY_ID INT, P_RATING INT, P_RATING_MSG VARCHAR(500), P_TEC_RATING INT,
  P_TEC_RATING_MSG VARCHAR(500))
BEGIN
  -- A rating given stamps the rating date.
  UPDATE LANNERO.mix_job SET
    date_rated = IF(COALESCE(P_RATING, 0) > 0 OR COALESCE(P_TEC_RATING, 0) > 0, NOW(), date_rated),
    manufacturer = P_MANUFACTURER, mfg_code = P_MFG_CODE, vin_code = P_VIN_CODE, mfg_model = P_MFG_MODEL,
    vehicle_part = P_VEHICLE_PART, percent_sprayed = COALESCE(P_PERCENT_SPRAYED, percent_sprayed),
    voc_spray_booth_id = P_VOC_SPRAY_BOOTH_ID, voc_vehicle_category_id = P_VOC_VEHICLE_CATEGORY_ID,
    voc_product_category_id = P_VOC_PRODUCT_CATEGORY_ID, rating = COALESCE(P_RATING, 0), rating_msg = P_RATING_MSG,
    tec_rating = COALESCE(P_TEC_RATING, 0), tec_rating_msg = P_TEC_RATING_MSG
  WHERE mix_job_id = P_MIX_JOB_ID;
END//

CREATE OR REPLACE PROCEDURE UpdateManagementReport(p_voc_booth_id INT, p_voc_vehicle_id INT, p_voc_product_id INT,
  p_percent_sprayed DECIMAL(6,2), p_mix_job_id INT)
BEGIN
  UPDATE LANNERO.mix_job SET voc_spray_booth_id = p_voc_booth_id, voc_vehicle_category_id = p_voc_vehicle_id,
    voc_product_category_id = p_voc_product_id, percent_sprayed = p_percent_sprayed
  WHERE mix_job_id = p_mix_job_id;
END//

-- Recorded mixes of the master account's shop; an empty filter matches all.
CREATE OR REPLACE PROCEDURE GetFilteredMixHistory(P_START_DATE DATE, P_END_DATE DATE, P_MASTER_MIX_ACCOUNT_ID INT,
  P_MFG_CODE VARCHAR(40), P_RATING_ID VARCHAR(20), P_RO_NUMBER VARCHAR(50), P_MIX_ACCOUNT_ID VARCHAR(20), P_APP_ID INT)
  SELECT j.mix_job_id, j.date_created, j.mfg_code, j.ro_number, j.sls_no AS sales_no, j.alt_no,
    r.description AS rating_description, j.actual_gallons * 128 AS actual_ounces, account_name(j.mix_account_id) AS name,
    j.aborted, j.recalculated, j.mixed_offline, COALESCE(j.ratio_id, '') NOT IN ('', '0') AS sprayable, j.gram_weight
  FROM LANNERO.mix_job j LEFT JOIN LANNERO.rating_scale r ON r.rating_scale_id = j.rating
  WHERE DATE(j.date_created) BETWEEN P_START_DATE AND P_END_DATE
    AND account_shop(j.mix_account_id) = account_shop(P_MASTER_MIX_ACCOUNT_ID)
    AND (IFNULL(P_MFG_CODE, '') = '' OR j.mfg_code = P_MFG_CODE)
    AND (IFNULL(P_RATING_ID, '') = '' OR j.rating = P_RATING_ID)
    AND (IFNULL(P_RO_NUMBER, '') = '' OR j.ro_number LIKE CONCAT(P_RO_NUMBER, '%'))
    AND (IFNULL(P_MIX_ACCOUNT_ID, '') = '' OR j.mix_account_id = P_MIX_ACCOUNT_ID)
  ORDER BY j.date_created DESC, j.mix_job_id DESC//

-- availablecode: '1' when the standard formula (ufn) is no longer in the catalogue, else '0'.
CREATE OR REPLACE PROCEDURE GetMixHistoryHeader(P_MIX_JOB_ID INT, P_MASTER_ACCOUNT_ID INT)
  SELECT j.mix_account_id AS mixAccountID, j.mix_job_id AS mixJobID, account_name(j.mix_account_id) AS mixedBy,
    j.date_created AS dateCreated, j.aborted AS isAborted, j.recalculated AS isRecalculated,
    j.mixed_offline AS isSavedAsMixed, j.us_cost + j.can_cost + j.eu_cost > 0 AS displayCosts,
    j.actual_gallons * 128 AS actualOunces, j.target_gallons * 128 AS targetOunces, j.manufacturer AS manufacturerID,
    j.mfg_code AS manufacturerColorCode, j.vin_code AS vinCode, j.mfg_model AS modelID, j.vehicle_part AS vehiclePartID,
    j.ro_number AS roNumber, j.unique_formula_number AS ufn, j.alt_no AS alternateNumber, f.dsc AS alternateReason,
    j.brd_id AS BrandId, j.ql_cd AS QualityID, j.product_type, j.sls_no AS salesNumber, f.formula_number AS formulaNumber,
    f.gnc_nm AS formulaDescription, j.ratio_id AS ratioID, j.repair_customer_name AS repairCustomerName,
    j.label_message1 AS labelMessage1, j.label_message2 AS labelMessage2, j.label_message3 AS labelMessage3,
    j.label_message4 AS labelMessage4, j.label_message5 AS labelMessage5, j.label_message6 AS labelMessage6,
    IF(j.unique_formula_number IS NOT NULL AND f.unique_formula_number IS NULL, '1', '0') AS availablecode,
    j.rating AS technician_rating, j.rating_msg AS technician_feedback, j.tec_rating AS tec_rep_rating,
    j.tec_rating_msg AS tec_rep_feedback, j.date_rated, j.voc_spray_booth_id, j.voc_vehicle_category_id,
    j.voc_product_category_id, j.percent_sprayed, j.spectral_id, j.gram_weight
  FROM LANNERO.mix_job j LEFT JOIN LANNERO.formula f ON f.unique_formula_number = j.unique_formula_number
  WHERE j.mix_job_id = P_MIX_JOB_ID AND account_shop(j.mix_account_id) = account_shop(P_MASTER_ACCOUNT_ID)//

-- Earlier refinish hours given to the repair order in the user's shop: in the queue (ismixque 1,
-- other than queue item P_MIX_QUE_ID) and in recorded mixes (0), per value and owner.
CREATE OR REPLACE PROCEDURE GetRefinishHoursForRoNumber(P_RO_NUMBER VARCHAR(50), P_MIX_QUE_ID INT, P_USER_ID BINARY(16))
  SELECT ro_number, rh_refinish_hours, MAX(used) AS lastusedate, ismixque, COUNT(*) AS usecount, account_name(acct) AS queowner
  FROM (SELECT ro_number, rh_refinish_hours, date_created used, 1 ismixque, mix_account_id acct FROM LANNERO.mix_queue
        WHERE mix_que_id <> IFNULL(P_MIX_QUE_ID, 0)
        UNION ALL SELECT ro_number, rh_refinish_hours, date_created, 0, mix_account_id FROM LANNERO.mix_job) x
  WHERE ro_number = P_RO_NUMBER AND rh_refinish_hours IS NOT NULL AND account_shop(acct) = shop_user(P_USER_ID)
  GROUP BY ro_number, rh_refinish_hours, ismixque, acct ORDER BY lastusedate DESC//

-- Ounces mixed per repair order and mix account, split by the job's category: clearcoat (CC),
-- primer (PR) and colour coat (any other), and per refinish hour of the order.
CREATE OR REPLACE PROCEDURE GetRefinishHoursReport(p_user_id BINARY(16), p_app_id INT, p_start_date DATE, p_end_date DATE,
  p_include_aborted_mixes INT)
  SELECT ronumber, refinishhours, cc_ounces, coc_ounces, pr_ounces, cc_ounces / refinishhours AS cc_ouncesperrefinishhour,
    coc_ounces / refinishhours AS coc_ouncesperrefinishhour, pr_ounces / refinishhours AS pr_ouncesperrefinishhour,
    account_name(mix_account_id) AS name, mix_account_id
  FROM (SELECT ro_number AS ronumber, MAX(rh_refinish_hours) AS refinishhours, mix_account_id,
          SUM(IF(category_code = 'CC', actual_gallons, 0)) * 128 AS cc_ounces,
          SUM(IF(category_code IN ('CC', 'PR'), 0, actual_gallons)) * 128 AS coc_ounces,
          SUM(IF(category_code = 'PR', actual_gallons, 0)) * 128 AS pr_ounces
        FROM LANNERO.mix_job
        WHERE DATE(date_created) BETWEEN p_start_date AND p_end_date AND (p_include_aborted_mixes = 1 OR aborted = 0)
          AND rh_refinish_hours > 0 AND IFNULL(ro_number, '') <> '' AND account_shop(mix_account_id) = shop_user(p_user_id)
        GROUP BY ro_number, mix_account_id) x
  ORDER BY ronumber, name//

-- Target against actual amount and cost of each recorded mix of the master account's shop.
CREATE OR REPLACE PROCEDURE GetMixAccuracyCostReport(p_mix_account_id INT, p_app_id INT, p_start_date DATE, p_end_date DATE)
  SELECT account_name(mix_account_id) AS mixer, ro_number, date_created AS mix_date, mfg_code, sls_no, alt_no,
    target_gallons * 128 AS target_ounces, actual_gallons * 128 AS actual_ounces,
    IF(mixed_offline = 1, 'Offline', 'Scale') AS mix_type, IF(us_target_cost > 0, 'Yes', 'No') AS us_cost_avail,
    IF(can_target_cost > 0, 'Yes', 'No') AS can_cost_avail, IF(eu_target_cost > 0, 'Yes', 'No') AS eu_cost_avail,
    us_cost AS us_actual_cost, can_cost AS can_actual_cost, eu_cost AS eu_actual_cost, us_target_cost, can_target_cost,
    eu_target_cost, number_of_ingredients, mix_job_id, target_grams, actual_grams
  FROM LANNERO.mix_job
  WHERE DATE(date_created) BETWEEN p_start_date AND p_end_date AND account_shop(mix_account_id) = account_shop(p_mix_account_id)
  ORDER BY mixer, date_created//

-- The user's VOC list of one type (SB spray booths, VC vehicle categories, PC product categories;
-- tables_prefs.sql), deleted items included; is_required is the list's switch.
CREATE OR REPLACE PROCEDURE voc_categories(p_type CHAR(2), p_user_id BINARY(16), p_app_id INT)
  SELECT l.id AS Id, l.name AS NAME, l.is_default, l.deleted AS DELETED, COALESCE(s.enabled, 0) AS is_required
  FROM LANNERO.pref_voc_list l LEFT JOIN LANNERO.pref_voc s ON s.user_id = l.user_id AND s.application_id = l.application_id
    AND s.switch_name = l.list_type
  WHERE l.user_id = p_user_id AND l.application_id = p_app_id AND l.list_type = p_type ORDER BY l.deleted, l.name//
CREATE OR REPLACE PROCEDURE GetSprayBooth(p_user_id BINARY(16), p_app_id INT) CALL voc_categories('SB', p_user_id, p_app_id)//
CREATE OR REPLACE PROCEDURE GetVehicleType(p_user_id BINARY(16), p_app_id INT) CALL voc_categories('VC', p_user_id, p_app_id)//
CREATE OR REPLACE PROCEDURE GetProductCategory(p_user_id BINARY(16), p_app_id INT) CALL voc_categories('PC', p_user_id, p_app_id)//

-- One row per recorded mix of the user's shop: amounts, costs, and the VOC and HAPs per gallon
-- with what was emitted (per gallon x gallons mixed x percent sprayed).
CREATE OR REPLACE PROCEDURE GetManagementReports(p_user_id BINARY(16), p_application_id INT, p_start_date DATE, p_end_date DATE)
  SELECT account_name(j.mix_account_id) AS name, j.date_created AS mix_date, j.mfg_code AS manufacturingCode,
    j.sls_no AS formula, j.alt_no AS alternate, r.additive_1, r.additive_2, r.additive_3, r.mix_ratio AS ratio,
    ROUND(j.actual_gallons * 128, 2) AS mixedOunces, ROUND(j.actual_gallons, 4) AS mixedGallons,
    j.percent_sprayed AS percentSprayed, j.aborted, j.ro_number, sb.name AS sprayBooth, j.voc_spray_booth_id AS sprayBoothId,
    vc.name AS vehicleType, j.voc_vehicle_category_id AS vehicleTypeId, pc.name AS productCategory,
    j.voc_product_category_id AS productCategoryId, j.us_cost, j.can_cost, j.eu_cost,
    COALESCE(j.vhaps_coating, 0) AS hapsPerGallon, COALESCE(j.vhaps_coating * j.actual_gallons * j.percent_sprayed / 100, 0) AS hapsPerGallonEmitted,
    COALESCE(j.vhaps_solids, 0) AS hapsSolidsPerGallon, COALESCE(j.vhaps_solids * j.actual_gallons * j.percent_sprayed / 100, 0) AS hapsSolidsPerGallonEmitted,
    COALESCE(j.volatile_organic_compound, 0) AS vocPoundsPerGallon,
    COALESCE(j.volatile_organic_compound * j.actual_gallons * j.percent_sprayed / 100, 0) AS vocPoundsPerGallonSprayed,
    COALESCE(j.volatile_organic_less, 0) AS vocLessExemptPoundsPerGallon,
    COALESCE(j.volatile_organic_less * j.actual_gallons * j.percent_sprayed / 100, 0) AS vocLessExemptGallonSprayed,
    j.mix_job_id, j.mix_account_id, j.repair_customer_name, j.actual_grams AS mixedgrams
  FROM LANNERO.mix_job j
    LEFT JOIN LANNERO.mix_ratio r ON r.ratio_id = j.ratio_id
    LEFT JOIN LANNERO.pref_voc_list sb ON sb.id = j.voc_spray_booth_id
    LEFT JOIN LANNERO.pref_voc_list vc ON vc.id = j.voc_vehicle_category_id
    LEFT JOIN LANNERO.pref_voc_list pc ON pc.id = j.voc_product_category_id
  WHERE DATE(j.date_created) BETWEEN p_start_date AND p_end_date AND account_shop(j.mix_account_id) = shop_user(p_user_id)
  ORDER BY j.date_created, j.mix_job_id//

DELIMITER ;
