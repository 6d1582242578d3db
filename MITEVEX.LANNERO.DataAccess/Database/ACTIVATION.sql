-- Package ACTIVATION: the kiosk's licence key and application settings (one row, id 1).
CREATE DATABASE IF NOT EXISTS ACTIVATION;
DELIMITER //
CREATE OR REPLACE PROCEDURE ACTIVATION.ResetAdminPassword(IN p_userId BINARY(16), IN P_PASSWORD VARCHAR(128))
BEGIN
  UPDATE LANNERO.ora_aspnet_membership
     SET password = P_PASSWORD, passwordformat = 0, lastpasswordchangeddate = NOW(), failedpasswordattemptcount = 0, islockedout = 0
   WHERE userid = p_userId;
END//
CREATE OR REPLACE PROCEDURE ACTIVATION.UpdateLicenseKey(IN P_LICENSE_KEY VARCHAR(100))
BEGIN
  INSERT INTO LANNERO.application_settings (id, license_key) VALUES (1, P_LICENSE_KEY)
    ON DUPLICATE KEY UPDATE license_key = P_LICENSE_KEY;
END//
CREATE OR REPLACE PROCEDURE ACTIVATION.GetApplicationSettings()
BEGIN
  SELECT license_key, is_login_automated, serial_port FROM LANNERO.application_settings WHERE id = 1;
END//
CREATE OR REPLACE PROCEDURE ACTIVATION.UpdateApplicationSettings(IN P_LICENSE_KEY VARCHAR(100), IN P_IS_LOGIN_AUTOMATED INT, IN P_SERIAL_PORT VARCHAR(30))
BEGIN
  INSERT INTO LANNERO.application_settings (id, license_key, is_login_automated, serial_port)
    VALUES (1, P_LICENSE_KEY, P_IS_LOGIN_AUTOMATED, P_SERIAL_PORT)
    ON DUPLICATE KEY UPDATE license_key = P_LICENSE_KEY, is_login_automated = P_IS_LOGIN_AUTOMATED, serial_port = P_SERIAL_PORT;
END//
CREATE OR REPLACE PROCEDURE ACTIVATION.UpdateIsLoginAutomated(IN P_IS_LOGIN_AUTOMATED INT)
BEGIN
  INSERT INTO LANNERO.application_settings (id, is_login_automated) VALUES (1, P_IS_LOGIN_AUTOMATED)
    ON DUPLICATE KEY UPDATE is_login_automated = P_IS_LOGIN_AUTOMATED;
END//
DELIMITER ;
