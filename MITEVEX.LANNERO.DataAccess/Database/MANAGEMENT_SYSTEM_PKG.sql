-- MANAGEMENT_SYSTEM_PKG: repair orders marked complete, and the costs of their mix jobs.
CREATE DATABASE IF NOT EXISTS MANAGEMENT_SYSTEM_PKG;
USE MANAGEMENT_SYSTEM_PKG;
-- The user's list-price discount, a general preference of the Refinish application (1).
ALTER TABLE LANNERO.pref_general ADD COLUMN IF NOT EXISTS discount_list_price DECIMAL(6,2) NOT NULL DEFAULT 0;
DELIMITER //

CREATE OR REPLACE PROCEDURE MarkRoAsComplete(p_user_id BINARY(16), p_ro_number VARCHAR(50))
BEGIN
  INSERT INTO LANNERO.repair_order (user_id, ro_number, completed) VALUES (p_user_id, p_ro_number, 1)
  ON DUPLICATE KEY UPDATE completed = 1;
END//

CREATE OR REPLACE PROCEDURE UnMarkRoAsComplete(p_user_id BINARY(16), p_ro_number VARCHAR(50))
BEGIN
  UPDATE LANNERO.repair_order SET completed = 0 WHERE user_id = p_user_id AND ro_number = p_ro_number;
END//

CREATE OR REPLACE PROCEDURE GetMarkedAsCompleteRoNumbers(p_user_id BINARY(16))
BEGIN
  SELECT ro_number FROM LANNERO.repair_order WHERE user_id = p_user_id AND completed = 1 ORDER BY ro_number;
END//

-- The costs of each recorded mix of the repair order in the user's shop.
CREATE OR REPLACE PROCEDURE GetJobCosts(p_user_id BINARY(16), p_ro_number VARCHAR(50))
  SELECT j.mix_job_id, j.us_cost AS total_us_price, j.can_cost AS total_can_price,
    COALESCE((SELECT discount_list_price FROM LANNERO.pref_general WHERE user_id = p_user_id AND application_id = 1), 0) AS discount
  FROM LANNERO.mix_job j
  WHERE j.ro_number = p_ro_number AND REPORT.account_shop(j.mix_account_id) = REPORT.shop_user(p_user_id)
  ORDER BY j.mix_job_id//

DELIMITER ;
