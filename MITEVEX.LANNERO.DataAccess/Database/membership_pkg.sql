-- Package membership_pkg (012): users of a main account and their names (lannero_users).
CREATE DATABASE IF NOT EXISTS membership_pkg;
DELIMITER //
CREATE OR REPLACE PROCEDURE membership_pkg.getchildusers(IN P_PARENT_USER_KEY BINARY(16), IN P_APPLICATION_NAME VARCHAR(256))
BEGIN
  SELECT u.username, u.userid, m.email, m.passwordquestion, m.comments, m.isapproved, m.islockedout, m.createdate, m.lastlogindate,
         u.lastactivitydate, m.lastpasswordchangeddate, m.lastlockoutdate, lu.first_name, lu.last_name, lu.company_name
    FROM LANNERO.lannero_users lu
    JOIN LANNERO.ora_aspnet_users u ON u.userid = lu.userid
    JOIN LANNERO.ora_aspnet_membership m ON m.userid = u.userid
    JOIN LANNERO.ora_aspnet_applications a ON a.applicationid = u.applicationid
   WHERE lu.parent_userid = P_PARENT_USER_KEY AND a.applicationname = P_APPLICATION_NAME
   ORDER BY lu.userid <> lu.parent_userid, m.createdate, u.loweredusername;
END//
CREATE OR REPLACE PROCEDURE membership_pkg.getfirstandlastname(IN p_user_key BINARY(16))
BEGIN
  SELECT first_name, last_name, company_name FROM LANNERO.lannero_users WHERE userid = p_user_key;
END//
CREATE OR REPLACE PROCEDURE membership_pkg.updatename(IN p_user_id BINARY(16), IN p_first_name VARCHAR(100), IN p_last_name VARCHAR(100))
BEGIN
  UPDATE LANNERO.lannero_users SET first_name = p_first_name, last_name = p_last_name WHERE userid = p_user_id;
END//
CREATE OR REPLACE PROCEDURE membership_pkg.updateusername(IN p_user_id BINARY(16), IN p_new_user_name VARCHAR(256))
BEGIN
  UPDATE LANNERO.ora_aspnet_users SET username = p_new_user_name, loweredusername = LOWER(p_new_user_name) WHERE userid = p_user_id;
END//
DELIMITER ;
