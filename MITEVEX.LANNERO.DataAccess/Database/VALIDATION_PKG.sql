-- Package MEMBERSHIP.VALIDATION_PKG (012): employees known to HR (hr_employees), by EID and HR
-- password. The stand-in drops the schema of a three-part name, so the package is the database
-- VALIDATION_PKG.
CREATE DATABASE IF NOT EXISTS VALIDATION_PKG;
DELIMITER //
CREATE OR REPLACE PROCEDURE VALIDATION_PKG.EMPLOYEE(IN v_eid VARCHAR(50), IN v_password VARCHAR(50), IN v_app_name VARCHAR(50), OUT v_firstname VARCHAR(50),
  OUT v_lastname VARCHAR(50), OUT v_company_email VARCHAR(50), OUT v_is_valid_employee VARCHAR(50), OUT v_country_code VARCHAR(50))
BEGIN
  SET v_is_valid_employee = '0';
  SELECT first_name, last_name, company_email, '1', country_code
    INTO v_firstname, v_lastname, v_company_email, v_is_valid_employee, v_country_code
    FROM LANNERO.hr_employees
   WHERE employee_eid = v_eid AND password = BINARY v_password AND is_active = 1
     AND NOT EXISTS (SELECT 1 FROM LANNERO.ora_aspnet_users u JOIN LANNERO.ora_aspnet_applications a ON a.applicationid = u.applicationid
                      WHERE u.loweredusername = LOWER(v_eid) AND a.applicationname = v_app_name);
END//
CREATE OR REPLACE FUNCTION VALIDATION_PKG.IS_ACTIVE_EMPLOYEE(p_eid VARCHAR(50)) RETURNS INT
READS SQL DATA
BEGIN
  RETURN (SELECT COUNT(*) FROM LANNERO.hr_employees WHERE employee_eid = p_eid AND is_active = 1);
END//
DELIMITER ;
