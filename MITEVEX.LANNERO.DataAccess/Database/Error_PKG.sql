-- Package Error_PKG: the error log written by 009's DbLogHelper.
CREATE DATABASE IF NOT EXISTS Error_PKG;
DELIMITER //
CREATE OR REPLACE PROCEDURE Error_PKG.Log_Error(IN p_application_name VARCHAR(100), IN p_browser VARCHAR(200), IN p_message VARCHAR(4000),
  IN p_referrer VARCHAR(1000), IN p_stack_trace VARCHAR(4000), IN p_exception_type VARCHAR(50), IN p_url VARCHAR(1000),
  IN p_ip VARCHAR(50), IN p_username VARCHAR(256), IN p_server VARCHAR(100), IN p_additional_info VARCHAR(4000))
BEGIN
  INSERT INTO LANNERO.error_log (log_date, application_name, server, message, exception_type, stack_trace, browser, referrer, url, ip, username, additional_info)
  VALUES (NOW(), p_application_name, p_server, p_message, p_exception_type, p_stack_trace, p_browser, p_referrer, p_url, p_ip, p_username, p_additional_info);
END//
DELIMITER ;
