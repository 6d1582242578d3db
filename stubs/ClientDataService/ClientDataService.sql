-- Stand-in data of the scale client's server (stubs/ClientDataService): the recipe of each queued
-- mix in grams of the toners of LANNERO.ingredient, which the server's formula store would give,
-- and the result files the client could not post. Re-runnable; load after
-- MITEVEX.LANNERO.DataAccess/Database.
CREATE DATABASE IF NOT EXISTS LANNERO;
CREATE TABLE IF NOT EXISTS LANNERO.mix_queue_ingredient (
  mix_que_id INT NOT NULL, ingredient_order INT NOT NULL,
  rex VARCHAR(40) NOT NULL, target_grams DECIMAL(18,6) NOT NULL,
  PRIMARY KEY (mix_que_id, ingredient_order)
);
CREATE TABLE IF NOT EXISTS LANNERO.invalid_mix_results (
  invalid_mix_results_id INT AUTO_INCREMENT PRIMARY KEY, mix_account_id INT NOT NULL,
  file_name VARCHAR(260) NOT NULL, contents LONGTEXT, date_received DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE DATABASE IF NOT EXISTS CLIENT_DATA_SERVICE;
USE CLIENT_DATA_SERVICE;
DELIMITER //
CREATE OR REPLACE PROCEDURE GET_MIX_QUEUE_RECIPE(p_mix_que_id INT)
BEGIN
  SELECT q.rex, i.sls_no, i.name, q.target_grams, i.gal_gram_wt, i.density, i.gal_cost
  FROM LANNERO.mix_queue_ingredient q LEFT JOIN LANNERO.ingredient i ON i.rex = q.rex
  WHERE q.mix_que_id = p_mix_que_id ORDER BY q.ingredient_order;
END//

CREATE OR REPLACE PROCEDURE GET_QUALITY_NAME(p_ql_cd VARCHAR(20), OUT p_quality_name VARCHAR(100))
BEGIN
  SET p_quality_name = (SELECT quality_name FROM LANNERO.quality WHERE ql_cd = p_ql_cd);
END//

-- The shop's name is the company name of the mix account's main user.
CREATE OR REPLACE PROCEDURE GET_SHOP_NAME(p_mix_account_id INT, OUT p_name VARCHAR(200))
BEGIN
  SET p_name = (SELECT u.company_name FROM LANNERO.mix_account a JOIN LANNERO.lannero_users u ON u.userid = a.user_id
    WHERE a.mix_account_id = p_mix_account_id);
END//

CREATE OR REPLACE PROCEDURE GET_MIX_JOB_COUNT(p_transaction_id VARCHAR(36), OUT p_count INT)
BEGIN
  SELECT COUNT(*) INTO p_count FROM LANNERO.mix_job WHERE transaction_id = p_transaction_id;
END//

CREATE OR REPLACE PROCEDURE SAVE_INVALID_MIX_RESULTS(p_mix_account_id INT, p_file_name VARCHAR(260), p_contents LONGTEXT)
BEGIN
  INSERT INTO LANNERO.invalid_mix_results (mix_account_id, file_name, contents) VALUES (p_mix_account_id, p_file_name, p_contents);
END//
DELIMITER ;
