-- Package EMPLOYEE: the painter (employee) accounts of a main account. An employee is a membership
-- user whose lannero_users.parent_userid is the main account, plus a customer_account_employee row.
CREATE DATABASE IF NOT EXISTS EMPLOYEE;
DELIMITER //
CREATE OR REPLACE PROCEDURE EMPLOYEE.AddCustAccntEmp(IN P_CUST_ACCNT_USER_ID BINARY(16))
BEGIN
  INSERT INTO LANNERO.customer_account_employee (user_id, enabled) VALUES (P_CUST_ACCNT_USER_ID, 1);
END//
CREATE OR REPLACE PROCEDURE EMPLOYEE.GetEmployeeByCustomer(IN P_CUSTOMER_USER_ID BINARY(16))
BEGIN
  SELECT lu.userid AS UserId, lu.first_name AS FirstName, lu.last_name AS LastName, u.username AS Login, e.enabled AS Enabled, m.password AS Password
    FROM LANNERO.lannero_users lu
    JOIN LANNERO.customer_account_employee e ON e.user_id = lu.userid
    JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
    JOIN LANNERO.ora_aspnet_membership m ON m.userid = lu.userid
   WHERE lu.parent_userid = P_CUSTOMER_USER_ID AND lu.userid <> P_CUSTOMER_USER_ID
   ORDER BY u.loweredusername;
END//
CREATE OR REPLACE PROCEDURE EMPLOYEE.GetCustomerAccountEmployee(IN P_USER_ID BINARY(16))
BEGIN
  SELECT lu.first_name AS FirstName, lu.last_name AS LastName, u.username AS Login, e.enabled AS Enabled, m.password AS Password
    FROM LANNERO.lannero_users lu
    JOIN LANNERO.customer_account_employee e ON e.user_id = lu.userid
    JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
    JOIN LANNERO.ora_aspnet_membership m ON m.userid = lu.userid
   WHERE lu.userid = P_USER_ID;
END//
CREATE OR REPLACE PROCEDURE EMPLOYEE.UpdateCustAccntEmp(IN P_USER_ID BINARY(16), IN P_FIRST_NAME VARCHAR(100), IN P_LAST_NAME VARCHAR(100),
  IN P_LOGIN VARCHAR(256), IN P_PASSWORD VARCHAR(128))
BEGIN
  UPDATE LANNERO.lannero_users SET first_name = P_FIRST_NAME, last_name = P_LAST_NAME WHERE userid = P_USER_ID;
  UPDATE LANNERO.ora_aspnet_users SET username = P_LOGIN, loweredusername = LOWER(P_LOGIN) WHERE userid = P_USER_ID;
  UPDATE LANNERO.ora_aspnet_membership SET password = P_PASSWORD, passwordformat = 0, lastpasswordchangeddate = NOW()
   WHERE userid = P_USER_ID AND NOT (password = P_PASSWORD AND passwordformat = 0);
END//
CREATE OR REPLACE PROCEDURE EMPLOYEE.DeleteCustAccntEmp(IN P_USER_ID BINARY(16))
BEGIN
  DELETE FROM LANNERO.lannero_users WHERE userid = P_USER_ID AND parent_userid <> P_USER_ID;
  DELETE FROM LANNERO.customer_account_employee WHERE user_id = P_USER_ID;
END//
CREATE OR REPLACE PROCEDURE EMPLOYEE.GetEmployeeCount(IN p_parent_userid BINARY(16), OUT p_employee_count INT)
BEGIN
  SELECT COUNT(*) INTO p_employee_count
    FROM LANNERO.customer_account_employee e JOIN LANNERO.lannero_users lu ON lu.userid = e.user_id
   WHERE lu.parent_userid = p_parent_userid;
END//
-- The password may not be used by another user of the same main account. Without a main account,
-- the employee's own main account is used.
CREATE OR REPLACE PROCEDURE EMPLOYEE.VerifyUniquePassword(IN p_customer_account_user_id BINARY(16), IN p_employee_user_id BINARY(16),
  IN p_password VARCHAR(128), OUT p_password_count INT)
BEGIN
  SELECT COUNT(*) INTO p_password_count
    FROM LANNERO.lannero_users lu JOIN LANNERO.ora_aspnet_membership m ON m.userid = lu.userid
   WHERE lu.parent_userid = COALESCE(p_customer_account_user_id, (SELECT parent_userid FROM LANNERO.lannero_users WHERE userid = p_employee_user_id))
     AND lu.userid <> p_employee_user_id AND m.passwordformat = 0 AND m.password = p_password;
END//
-- Logins are unique across all users.
CREATE OR REPLACE PROCEDURE EMPLOYEE.VerifyUniqueLogin(IN p_customer_account_user_id BINARY(16), IN p_employee_user_id BINARY(16),
  IN p_login VARCHAR(256), OUT p_login_count INT)
BEGIN
  SELECT COUNT(*) INTO p_login_count FROM LANNERO.ora_aspnet_users
   WHERE loweredusername = LOWER(p_login) AND userid <> p_employee_user_id;
END//
CREATE OR REPLACE PROCEDURE EMPLOYEE.GET_ACTIVE_PAINTER_ACCOUNTS(IN p_mix_account_id INT)
BEGIN
  SELECT e.enabled, ma.mix_account_id, e.user_id, e.customer_account_employee_id, CONCAT_WS(' ', lu.first_name, lu.last_name) AS name, u.username AS login
    FROM LANNERO.mix_account ma
    JOIN LANNERO.lannero_users lu ON lu.parent_userid = ma.user_id AND lu.userid <> lu.parent_userid
    JOIN LANNERO.customer_account_employee e ON e.user_id = lu.userid
    JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
   WHERE ma.mix_account_id = p_mix_account_id
   ORDER BY u.loweredusername;
END//
CREATE OR REPLACE PROCEDURE EMPLOYEE.GetAdminProfile(IN P_USER_ID BINARY(16))
BEGIN
  SELECT lu.company_name AS Name, u.username AS Login, m.password AS Password
    FROM LANNERO.lannero_users lu
    JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
    JOIN LANNERO.ora_aspnet_membership m ON m.userid = lu.userid
   WHERE lu.userid = P_USER_ID;
END//
CREATE OR REPLACE PROCEDURE EMPLOYEE.UpdateAdminProfile(IN P_USER_ID BINARY(16), IN P_NAME VARCHAR(200), IN P_LOGIN VARCHAR(256), IN P_PASSWORD VARCHAR(128))
BEGIN
  UPDATE LANNERO.lannero_users SET company_name = P_NAME WHERE userid = P_USER_ID;
  UPDATE LANNERO.ora_aspnet_users SET username = P_LOGIN, loweredusername = LOWER(P_LOGIN) WHERE userid = P_USER_ID;
  UPDATE LANNERO.ora_aspnet_membership SET password = P_PASSWORD, passwordformat = 0, lastpasswordchangeddate = NOW()
   WHERE userid = P_USER_ID AND NOT (password = P_PASSWORD AND passwordformat = 0);
END//
-- The main account and mix account of a user.
CREATE OR REPLACE PROCEDURE EMPLOYEE.GetAdminInfoForUser(IN P_USERID BINARY(16))
BEGIN
  SELECT lu.parent_userid AS adminid, ma.mix_account_id
    FROM LANNERO.lannero_users lu JOIN LANNERO.mix_account ma ON ma.user_id = lu.parent_userid
   WHERE lu.userid = P_USERID;
END//
-- The painter timeout is set for the whole main account.
CREATE OR REPLACE PROCEDURE EMPLOYEE.GetEmployeeTimeoutSetting(IN p_user_id BINARY(16))
BEGIN
  SELECT t.painter_timeout, t.isenabled
    FROM LANNERO.lannero_users lu JOIN LANNERO.employee_timeout t ON t.user_id = lu.parent_userid
   WHERE lu.userid = p_user_id;
END//
DELIMITER ;
