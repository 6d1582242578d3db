-- SEARCHHISTORY: the formulas a user looked at, and the search log. Oracle's
-- FE_USER_DATA.SEARCHHISTORY.LOGSEARCH is SEARCHHISTORY.LOGSEARCH here (the stand-in drops the
-- schema). Rows written with p_is_painter are shared with every user of the same main account.
CREATE DATABASE IF NOT EXISTS SEARCHHISTORY;
USE SEARCHHISTORY;
DELIMITER //

-- Newest first; P_maxrows > 0 keeps that many. p_is_painter adds the shared rows of the account.
CREATE OR REPLACE PROCEDURE getsearchhistory(P_USERID BINARY(16), P_maxrows INT, P_applicationID INT, p_is_painter INT)
BEGIN
  DECLARE n INT DEFAULT IF(P_maxrows > 0, P_maxrows, 2147483647);
  DECLARE g BINARY(16) DEFAULT COALESCE((SELECT parent_userid FROM LANNERO.lannero_users WHERE userid = P_USERID), P_USERID);
  SELECT h.formula_history_user_id, h.sls_no formula_sales_number, h.unique_formula_number ufn, h.brd_id brand_id,
    h.ql_cd quality, h.alt_no alternate_number, h.lookup_date, f.dsc, h.color_code, f.gnc_nm,
    CONCAT_WS(' ', u.first_name, u.last_name) name
  FROM LANNERO.search_history h LEFT JOIN LANNERO.formula f ON f.unique_formula_number = h.unique_formula_number
    LEFT JOIN LANNERO.lannero_users u ON u.userid = h.user_id
  WHERE IFNULL(f.app_id, P_applicationID) = P_applicationID
    AND (h.user_id = P_USERID OR (p_is_painter = 1 AND h.is_painter = 1 AND u.parent_userid = g))
  ORDER BY h.lookup_date DESC, h.formula_history_user_id DESC LIMIT n;
END//

CREATE OR REPLACE PROCEDURE InsertFormulaHistory(p_sales_number VARCHAR(40), p_Ufn INT, p_brand_id VARCHAR(20),
  p_quality_id VARCHAR(20), p_alt_no VARCHAR(20), p_ratio_id INT, p_vehicle_color_code VARCHAR(40),
  p_vehicle_color_name VARCHAR(100), p_vehicle_make INT, p_vehicle_model INT, p_vehicle_year VARCHAR(10),
  p_vehicle_part VARCHAR(20), p_user_id BINARY(16), p_ip_address VARCHAR(50), p_is_painter INT)
  INSERT INTO LANNERO.search_history (user_id, sls_no, unique_formula_number, brd_id, ql_cd, alt_no, ratio_id, color_code,
    color_name, vehicle_make, vehicle_model, vehicle_year, vehicle_part, ip_address, is_painter)
  VALUES (p_user_id, p_sales_number, p_Ufn, p_brand_id, p_quality_id, p_alt_no, p_ratio_id, p_vehicle_color_code,
    p_vehicle_color_name, p_vehicle_make, p_vehicle_model, p_vehicle_year, p_vehicle_part, p_ip_address, p_is_painter)//

CREATE OR REPLACE PROCEDURE ClearSearchHistory(P_USER_ID BINARY(16), P_applicationID INT)
  DELETE h FROM LANNERO.search_history h LEFT JOIN LANNERO.formula f ON f.unique_formula_number = h.unique_formula_number
  WHERE h.user_id = P_USER_ID AND IFNULL(f.app_id, P_applicationID) = P_applicationID//

CREATE OR REPLACE PROCEDURE DeleteSearchHistoryItem(P_FORMULA_HISTORY_USER_ID INT)
  DELETE FROM LANNERO.search_history WHERE formula_history_user_id = P_FORMULA_HISTORY_USER_ID//

CREATE OR REPLACE PROCEDURE LOGSEARCH(p_search_type VARCHAR(40), p_vehicle_make INT, p_vehicle_year VARCHAR(10),
  p_vehicle_color_name VARCHAR(20), p_vehicle_color_code VARCHAR(27), p_paint_company VARCHAR(100),
  p_formula_number VARCHAR(12), p_fleet_name VARCHAR(25), p_result_count INT, p_ip_address VARCHAR(50), p_vehicle_part INT,
  p_show_models INT, p_vehicle_model INT, p_fleet_code VARCHAR(12), p_user_id BINARY(16))
  INSERT INTO LANNERO.search_log (search_type, vehicle_make, vehicle_year, vehicle_color_name, vehicle_color_code,
    paint_company, formula_number, fleet_name, result_count, ip_address, vehicle_part, show_models, vehicle_model,
    fleet_code, user_id)
  VALUES (p_search_type, p_vehicle_make, p_vehicle_year, p_vehicle_color_name, p_vehicle_color_code, p_paint_company,
    p_formula_number, p_fleet_name, p_result_count, p_ip_address, p_vehicle_part, p_show_models, p_vehicle_model,
    p_fleet_code, p_user_id)//

DELIMITER ;
