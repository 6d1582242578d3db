-- Tables of the scale queue, recorded mixes (job header + one fact row per pour), ratings and
-- repair orders. Loaded before the package files; re-runnable.
CREATE DATABASE IF NOT EXISTS LANNERO;
USE LANNERO;

-- Mixes waiting at the scale of a mix account, in que_sequence order. mixable/available are the
-- stored flags that reading the queue keeps in step with its availability code (SCALE_PKG).
CREATE TABLE IF NOT EXISTS mix_queue (
  mix_que_id INT AUTO_INCREMENT PRIMARY KEY,
  que_guid VARCHAR(36),
  que_sequence INT NOT NULL,
  mix_account_id INT NOT NULL,
  date_created DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  unique_formula_number INT,
  alt_no VARCHAR(20), label_id VARCHAR(20), brd_id VARCHAR(20), ql_cd VARCHAR(20), sls_no VARCHAR(40),
  ratio_id INT, product_type VARCHAR(20), category_code VARCHAR(20),
  mix_quantity DECIMAL(14,4) NOT NULL DEFAULT 0, uom_code VARCHAR(20), container_code VARCHAR(20),
  manufacturer VARCHAR(20), mfg_code VARCHAR(40), mfg_model VARCHAR(20), vin_code VARCHAR(40), vehicle_part VARCHAR(20),
  ro_number VARCHAR(50), repair_customer_name VARCHAR(100),
  label_message1 VARCHAR(100), label_message2 VARCHAR(100), label_message3 VARCHAR(100),
  label_message4 VARCHAR(100), label_message5 VARCHAR(100), label_message6 VARCHAR(100),
  remove_after_success TINYINT NOT NULL DEFAULT 0, print_label TINYINT NOT NULL DEFAULT 0,
  label_copies INT NOT NULL DEFAULT 0, custom_mfg_indicator TINYINT NOT NULL DEFAULT 0,
  voc_spray_booth_id INT, voc_vehicle_category_id INT, voc_product_category_id INT,
  rh_refinish_hours DECIMAL(10,2), rh_category_code VARCHAR(20),
  spectral_id INT NOT NULL DEFAULT 0, color_name VARCHAR(100),
  mixable TINYINT NOT NULL DEFAULT 1, available TINYINT NOT NULL DEFAULT 1,
  KEY (mix_account_id, que_sequence)
);

-- One recorded mix. The totals (last block) are filled from mix_fact by
-- SCALE_PKG.UPDATE_MIX_JOB_WITH_FACT_AGGR; gallons are fractions of a US gallon.
CREATE TABLE IF NOT EXISTS mix_job (
  mix_job_id INT AUTO_INCREMENT PRIMARY KEY,
  mix_account_id INT NOT NULL,
  mix_que_id INT, transaction_id VARCHAR(36),
  scale_model VARCHAR(50), scale_serial_number VARCHAR(50), scale_software_version VARCHAR(50),
  lead_percentage DECIMAL(18,6), volatile_organic_compound DECIMAL(18,6), non_volatile_material DECIMAL(18,6),
  gram_weight DECIMAL(18,6) NOT NULL DEFAULT 0, cadmium_count DECIMAL(18,6), chromate_count DECIMAL(18,6),
  non_volatile_volume DECIMAL(18,6), volatile_organic_less DECIMAL(18,6), percent_of_volume_exempt DECIMAL(18,6),
  vhaps_coating DECIMAL(18,6), vhaps_solids DECIMAL(18,6),
  label_id VARCHAR(20), alt_no VARCHAR(20), ql_cd VARCHAR(20), product_type VARCHAR(20), category_code VARCHAR(20),
  ratio_id VARCHAR(20), brd_id VARCHAR(20), sls_no VARCHAR(40), unique_formula_number INT,
  aborted TINYINT NOT NULL DEFAULT 0, recalculated TINYINT NOT NULL DEFAULT 0, mixed_offline TINYINT NOT NULL DEFAULT 0,
  date_created DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  uom_code VARCHAR(20), mfg_code VARCHAR(40), manufacturer VARCHAR(20), mfg_model VARCHAR(20), vin_code VARCHAR(40),
  vehicle_part VARCHAR(20), ro_number VARCHAR(50), repair_customer_name VARCHAR(100),
  label_message1 VARCHAR(100), label_message2 VARCHAR(100), label_message3 VARCHAR(100),
  label_message4 VARCHAR(100), label_message5 VARCHAR(100), label_message6 VARCHAR(100),
  voc_spray_booth_id INT, voc_vehicle_category_id INT, voc_product_category_id INT,
  rh_refinish_hours DECIMAL(10,2), custom_mfg_indicator TINYINT, spectral_id INT NOT NULL DEFAULT 0,
  percent_sprayed DECIMAL(6,2) NOT NULL DEFAULT 100,
  rating INT NOT NULL DEFAULT 0, rating_msg VARCHAR(500), tec_rating INT NOT NULL DEFAULT 0, tec_rating_msg VARCHAR(500),
  date_rated DATETIME,
  number_of_ingredients INT NOT NULL DEFAULT 0,
  actual_grams DECIMAL(18,6) NOT NULL DEFAULT 0, target_grams DECIMAL(18,6) NOT NULL DEFAULT 0,
  actual_gallons DECIMAL(18,6) NOT NULL DEFAULT 0, target_gallons DECIMAL(18,6) NOT NULL DEFAULT 0,
  us_cost DECIMAL(18,4) NOT NULL DEFAULT 0, can_cost DECIMAL(18,4) NOT NULL DEFAULT 0, eu_cost DECIMAL(18,4) NOT NULL DEFAULT 0,
  us_target_cost DECIMAL(18,4) NOT NULL DEFAULT 0, can_target_cost DECIMAL(18,4) NOT NULL DEFAULT 0,
  eu_target_cost DECIMAL(18,4) NOT NULL DEFAULT 0,
  KEY (mix_account_id, date_created), KEY (ro_number)
);

-- One pour of one ingredient of a recorded mix.
CREATE TABLE IF NOT EXISTS mix_fact (
  mix_fact_id INT AUTO_INCREMENT PRIMARY KEY,
  mix_job_id INT NOT NULL,
  rex VARCHAR(40), pour INT, duration INT, start_date DATETIME, ql_cd VARCHAR(20),
  actual_weight DECIMAL(18,6) NOT NULL DEFAULT 0, target_weight DECIMAL(18,6) NOT NULL DEFAULT 0,
  actual_gal_qty DECIMAL(18,6) NOT NULL DEFAULT 0, target_gal_qty DECIMAL(18,6) NOT NULL DEFAULT 0,
  ingredient_sales_number VARCHAR(40), ingredient_name VARCHAR(100),
  us_gal_cost DECIMAL(18,4), canadian_gal_cost DECIMAL(18,4), eu_gal_cost DECIMAL(18,4),
  us_cost DECIMAL(18,4), canadian_cost DECIMAL(18,4), eu_cost DECIMAL(18,4),
  KEY (mix_job_id)
);

-- The ratings a painter or technician gives a recorded mix.
CREATE TABLE IF NOT EXISTS rating_scale (
  rating_scale_id INT PRIMARY KEY,
  description VARCHAR(100) NOT NULL
);

-- Repair orders a shop user has marked complete for the management system.
CREATE TABLE IF NOT EXISTS repair_order (
  user_id BINARY(16) NOT NULL,
  ro_number VARCHAR(50) NOT NULL,
  completed TINYINT NOT NULL DEFAULT 0,
  PRIMARY KEY (user_id, ro_number)
);
