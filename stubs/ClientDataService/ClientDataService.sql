-- Stand-in data of the scale client's server (stubs/ClientDataService): the recipe of each queued
-- mix in grams, which the server's formula store would give, and the result files the client
-- could not post. Re-runnable; load after 006_MITEVEXLANNERODataAccess/Database.
CREATE DATABASE IF NOT EXISTS LANNERO;
CREATE TABLE IF NOT EXISTS LANNERO.mix_queue_ingredient (
  mix_que_id INT NOT NULL, ingredient_order INT NOT NULL,
  rex VARCHAR(40), sls_no VARCHAR(40) NOT NULL, color_name VARCHAR(100),
  target_grams DECIMAL(18,6) NOT NULL, gallon_grams DECIMAL(18,6) NOT NULL,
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
  SELECT rex, sls_no, color_name, target_grams, gallon_grams FROM LANNERO.mix_queue_ingredient
  WHERE mix_que_id = p_mix_que_id ORDER BY ingredient_order;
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
