-- Custom formulas: the catalogue rows a custom formula is built from (brands, toners,
-- standard recipes and messages, cost suffixes) and the custom formulas themselves. Standard
-- formulas, qualities, layers and manufacturers are in tables_search.sql. Re-runnable.
CREATE DATABASE IF NOT EXISTS LANNERO;
USE LANNERO;

CREATE TABLE IF NOT EXISTS brand (brd_id VARCHAR(20) PRIMARY KEY, brand_name VARCHAR(100));
-- Toners (mixing bases) of a brand's quality; gal_cost is the cost of one gallon.
CREATE TABLE IF NOT EXISTS ingredient (rex VARCHAR(40) PRIMARY KEY, sls_no VARCHAR(40), name VARCHAR(100),
  brd_id VARCHAR(20), ql_cd VARCHAR(20), gal_gram_wt DECIMAL(18,6), density DECIMAL(18,6), gal_cost DECIMAL(18,4));
-- The recipe (grams per ingredient) and the messages of a standard formula.
CREATE TABLE IF NOT EXISTS formula_ingredient (unique_formula_number INT, rex VARCHAR(40), act_wt DECIMAL(18,6),
  ingred_order INT, PRIMARY KEY (unique_formula_number, rex));
CREATE TABLE IF NOT EXISTS formula_message (unique_formula_number INT, culture VARCHAR(10), seq INT, message VARCHAR(500),
  PRIMARY KEY (unique_formula_number, culture, seq));
-- Cost suffixes (profit levels) of a brand, quality and formula prefix; a formula whose gallon
-- costs up to max_gal_cost gets the level.
CREATE TABLE IF NOT EXISTS profit_level (brd_id VARCHAR(20), ql_cd VARCHAR(20), formula_prefix VARCHAR(20),
  profit_level_id VARCHAR(2), profit_cost_code VARCHAR(2), product_type VARCHAR(20), max_gal_cost DECIMAL(18,4),
  PRIMARY KEY (brd_id, ql_cd, formula_prefix, profit_level_id));

-- A custom formula: its id is its UFN and alternate number. orig_ufn is the standard formula it
-- was cloned from (NULL when made from scratch). A deleted one keeps its row with who and why.
CREATE TABLE IF NOT EXISTS custom_master (
  custom_master_id INT AUTO_INCREMENT PRIMARY KEY, orig_ufn INT, app_id INT, user_id BINARY(16),
  brd_id VARCHAR(20), ql_cd VARCHAR(20), prd_typ VARCHAR(20), app_cd VARCHAR(20), color_name VARCHAR(100),
  alt_dsc VARCHAR(200), uom VARCHAR(20), orig_sls_no VARCHAR(40), orig_lbl_id VARCHAR(20), cost_sf VARCHAR(2),
  cost_level VARCHAR(2), photo_ind CHAR(1), category_code VARCHAR(20), from_scratch_ind INT NOT NULL DEFAULT 0,
  message VARCHAR(4000), who_entered BINARY(16), who_updated BINARY(16), revision_date DATETIME,
  deleted_ind INT NOT NULL DEFAULT 0, delete_reason VARCHAR(500), who_deleted BINARY(16), KEY (user_id)
) AUTO_INCREMENT = 1000;
CREATE TABLE IF NOT EXISTS custom_ingredient (custom_ingredient_id INT AUTO_INCREMENT PRIMARY KEY,
  custom_master_id INT NOT NULL, rex VARCHAR(40), act_wt DECIMAL(18,6), ingred_order INT, KEY (custom_master_id));
-- A user's own manufacturers, and the vehicles a custom formula paints (a standard or a custom make).
CREATE TABLE IF NOT EXISTS custom_mfg_master (custom_mfg_master_id INT AUTO_INCREMENT PRIMARY KEY,
  user_id BINARY(16), mfg_desc VARCHAR(100), KEY (user_id));
CREATE TABLE IF NOT EXISTS custom_usage (custom_usage_id INT AUTO_INCREMENT PRIMARY KEY, custom_master_id INT NOT NULL,
  mfg_id INT, custom_mfg_master_id INT, mfg_cd VARCHAR(40), clr_nm VARCHAR(100), begin_year VARCHAR(4),
  end_year VARCHAR(4), vin_code VARCHAR(40), KEY (custom_master_id));
