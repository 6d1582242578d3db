-- Package AUTHENTICATION: kiosk sign-in against the membership tables (clear passwords, as the
-- membership provider is configured with passwordFormat="Clear"). A disabled employee cannot sign in.
CREATE DATABASE IF NOT EXISTS AUTHENTICATION;
DELIMITER //
CREATE OR REPLACE PROCEDURE AUTHENTICATION.ValidateUser(IN P_LOGIN VARCHAR(256), IN P_PASSWORD VARCHAR(128))
BEGIN
  SELECT u.userid
    FROM LANNERO.ora_aspnet_users u
    JOIN LANNERO.ora_aspnet_membership m ON m.userid = u.userid
   WHERE u.loweredusername = LOWER(P_LOGIN) AND m.passwordformat = 0 AND m.password = P_PASSWORD
     AND m.isapproved = 1 AND m.islockedout = 0
     AND NOT EXISTS (SELECT 1 FROM LANNERO.customer_account_employee e WHERE e.user_id = u.userid AND e.enabled = 0);
END//
DELIMITER ;
