-- EMPLOYEE, the scale part: painters of a mix account, a user's name and mix account.
CREATE DATABASE IF NOT EXISTS EMPLOYEE;
USE EMPLOYEE;
DELIMITER //

-- All painters of the main account that owns the mix account, enabled or not.
CREATE OR REPLACE PROCEDURE GET_PAINTER_ACCOUNTS(p_mix_account_id INT)
  SELECT ma.mix_account_id, e.user_id, e.customer_account_employee_id, CONCAT_WS(' ', lu.first_name, lu.last_name) AS name,
    u.username AS login
  FROM LANNERO.mix_account ma
    JOIN LANNERO.lannero_users lu ON lu.parent_userid = ma.user_id AND lu.userid <> lu.parent_userid
    JOIN LANNERO.customer_account_employee e ON e.user_id = lu.userid
    JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
  WHERE ma.mix_account_id = p_mix_account_id
  ORDER BY u.loweredusername//

-- "First Last", or the company name of a main account without a person's name.
CREATE OR REPLACE PROCEDURE GET_USER_NAME(p_user_id BINARY(16), OUT p_user_name VARCHAR(62))
  SELECT LEFT(COALESCE(NULLIF(CONCAT_WS(' ', first_name, last_name), ''), company_name), 62) INTO p_user_name
  FROM LANNERO.lannero_users WHERE userid = p_user_id//

-- The user's own mix account, else the one of its main account (made when missing, as at sign-in).
CREATE OR REPLACE PROCEDURE GET_MIX_ACCOUNT_ID(p_user_id BINARY(16), OUT p_mix_account_id INT)
BEGIN
  INSERT IGNORE INTO LANNERO.mix_account (user_id) SELECT parent_userid FROM LANNERO.lannero_users WHERE userid = p_user_id;
  SELECT ma.mix_account_id INTO p_mix_account_id FROM LANNERO.lannero_users lu
    JOIN LANNERO.mix_account ma ON ma.user_id IN (lu.userid, lu.parent_userid)
  WHERE lu.userid = p_user_id ORDER BY ma.user_id = lu.userid DESC LIMIT 1;
END//

DELIMITER ;
