-- Package SETTINGS, the procedures of the sign-in and employee calls: user settings, general and
-- scale preferences (pref_general, pref_scale), country.
CREATE DATABASE IF NOT EXISTS SETTINGS;
DELIMITER //
-- Makes sure the main account has a mix account and the user has general preferences (with the
-- given defaults), then returns the user's settings.
CREATE OR REPLACE PROCEDURE SETTINGS.GET_USER_SETTINGS(IN p_user_id BINARY(16), IN p_app_id INT, IN p_default_unit VARCHAR(20), IN p_default_container VARCHAR(20))
BEGIN
  INSERT IGNORE INTO LANNERO.mix_account (user_id) SELECT parent_userid FROM LANNERO.lannero_users WHERE userid = p_user_id;
  INSERT IGNORE INTO LANNERO.pref_general (user_id, application_id, default_unit, default_container)
    SELECT userid, p_app_id, p_default_unit, p_default_container FROM LANNERO.lannero_users WHERE userid = p_user_id;
  SELECT CONCAT_WS(' ', lu.first_name, lu.last_name) AS fullName, p.company_name, ma.mix_account_id,
         COALESCE(s.scale_enabled, 0) AS scale_enabled, lu.currency_code
    FROM LANNERO.lannero_users lu
    JOIN LANNERO.lannero_users p ON p.userid = lu.parent_userid
    JOIN LANNERO.mix_account ma ON ma.user_id = lu.parent_userid
    LEFT JOIN LANNERO.pref_scale s ON s.user_id = lu.userid
   WHERE lu.userid = p_user_id;
END//
CREATE OR REPLACE PROCEDURE SETTINGS.GetGeneralPreferences(IN P_USER_ID BINARY(16))
BEGIN
  SELECT user_id, application_id, default_unit, default_container, ifex FROM LANNERO.pref_general WHERE user_id = P_USER_ID;
END//
CREATE OR REPLACE PROCEDURE SETTINGS.InitializeDefaultScalePref(IN p_user_id BINARY(16))
BEGIN
  INSERT IGNORE INTO LANNERO.pref_scale (user_id) VALUES (p_user_id);
END//
CREATE OR REPLACE PROCEDURE SETTINGS.GetCountryInfo(IN p_user_id BINARY(16))
BEGIN
  SELECT country_code, currency_code FROM LANNERO.lannero_users WHERE userid = p_user_id;
END//
DELIMITER ;
