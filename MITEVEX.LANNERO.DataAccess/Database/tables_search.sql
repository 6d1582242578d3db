-- Catalogue tables the searches read (formulas, usages, vehicles, fleets, competitors, colour chips,
-- mix ratios), plus favourites, search history and the search log. Loaded before the
-- package files; re-runnable. Only the columns the procedures use.
CREATE DATABASE IF NOT EXISTS LANNERO;
USE LANNERO;

CREATE TABLE IF NOT EXISTS quality (ql_cd VARCHAR(20) PRIMARY KEY, brd_id VARCHAR(20), quality_name VARCHAR(100),
  formula_prefix VARCHAR(20));
CREATE TABLE IF NOT EXISTS application_layer (app_cd VARCHAR(20) PRIMARY KEY, app_desc VARCHAR(100));

-- One formula (an alternate of a colour); app_id is the application (Refinish, ...).
CREATE TABLE IF NOT EXISTS formula (
  unique_formula_number INT PRIMARY KEY, formula_number VARCHAR(40), sls_no VARCHAR(40), alt_no VARCHAR(20),
  brd_id VARCHAR(20), ql_cd VARCHAR(20), app_cd VARCHAR(20), app_id INT NOT NULL DEFAULT 1,
  gnc_nm VARCHAR(100), dsc VARCHAR(200), cost_suffix VARCHAR(20)
);

-- Vehicles: a manufacturer (division) has models; a usage says a formula paints a model in some years.
CREATE TABLE IF NOT EXISTS manufacturer (mfg_id INT PRIMARY KEY, mfg_name VARCHAR(100));
CREATE TABLE IF NOT EXISTS model (mfg_id INT, model_id INT, model_name VARCHAR(100), PRIMARY KEY (mfg_id, model_id));
CREATE TABLE IF NOT EXISTS vehicle_part (vehicle_part_id INT, culture VARCHAR(10), vehicle_part_name VARCHAR(100),
  PRIMARY KEY (vehicle_part_id, culture));
CREATE TABLE IF NOT EXISTS formula_usage (
  unique_formula_number INT NOT NULL, mfg_id INT NOT NULL, model_id INT, beg_year INT, end_year INT,
  ext_cd VARCHAR(40), act_cd VARCHAR(40), vehicle_part_id INT, KEY (mfg_id, model_id), KEY (unique_formula_number)
);

-- Paint companies; a supplier colour (supplier code + root number) crossed to one of our formulas,
-- either painted on a fleet (fleet_code set) or a competitor's colour.
CREATE TABLE IF NOT EXISTS competitor (competitor_id VARCHAR(20) PRIMARY KEY, competitor_name VARCHAR(100));
CREATE TABLE IF NOT EXISTS fleet (fleet_code VARCHAR(20) PRIMARY KEY, fleet_name VARCHAR(100));
CREATE TABLE IF NOT EXISTS supplier_color (
  fleet_code VARCHAR(20), supplier_code VARCHAR(20), supplier_root VARCHAR(40), color_code VARCHAR(40),
  color_name VARCHAR(100), unique_formula_number INT, KEY (fleet_code), KEY (supplier_code)
);

-- Colour chip tools (fan decks) and the chips in them.
CREATE TABLE IF NOT EXISTS color_tool (color_tool_id INT PRIMARY KEY, color_tool_name VARCHAR(100),
  require_manufacturer_ind CHAR(1) NOT NULL DEFAULT 'N');
CREATE TABLE IF NOT EXISTS chip_location (
  color_tool_id INT, unique_formula_number INT, chip_number VARCHAR(40), page VARCHAR(20), binder_type VARCHAR(40),
  binder_name VARCHAR(100), manufacturer VARCHAR(100), effective_date DATE, KEY (chip_number)
);

-- Mix ratios of a product (as packaged when additive_1 is empty) and their messages.
CREATE TABLE IF NOT EXISTS product (product_id VARCHAR(20) PRIMARY KEY, product_name VARCHAR(100));
CREATE TABLE IF NOT EXISTS mix_ratio (
  ratio_id INT PRIMARY KEY, product_id VARCHAR(20), brand_id VARCHAR(20), category_id VARCHAR(20),
  additive_1 VARCHAR(40), additive_2 VARCHAR(40), additive_3 VARCHAR(40), mix_ratio VARCHAR(40),
  is_active TINYINT NOT NULL DEFAULT 1, is_default TINYINT NOT NULL DEFAULT 0, KEY (product_id, brand_id)
);
CREATE TABLE IF NOT EXISTS mix_ratio_message (ratio_id INT, culture VARCHAR(10), message VARCHAR(500), KEY (ratio_id));
-- The paint qualities a user keeps for an application (SETTINGS.Add/DeletePaintQualityPreferences);
-- the "with prefs" searches show only these when the user has any. Copied with the "quality" set.
CREATE TABLE IF NOT EXISTS pref_quality (user_id BINARY(16), application_id INT, quality_id VARCHAR(20),
  PRIMARY KEY (user_id, application_id, quality_id));
-- The ratio a user chose as default for its product (SETTINGS.UpdateMixRatioDefault); copied with
-- the "ratios" preference set.
CREATE TABLE IF NOT EXISTS pref_ratios_default (user_id BINARY(16), ratio_id INT, PRIMARY KEY (user_id, ratio_id));

CREATE TABLE IF NOT EXISTS favorite (
  favorite_id INT AUTO_INCREMENT PRIMARY KEY, group_user_id BINARY(16), ratio_id INT, user_description VARCHAR(200),
  app_id INT, showonhomepage TINYINT NOT NULL DEFAULT 0, user_created BINARY(16), who_updated BINARY(16),
  who_deleted BINARY(16), KEY (group_user_id)
);

CREATE TABLE IF NOT EXISTS search_history (
  formula_history_user_id INT AUTO_INCREMENT PRIMARY KEY, user_id BINARY(16), sls_no VARCHAR(40),
  unique_formula_number INT, brd_id VARCHAR(20), ql_cd VARCHAR(20), alt_no VARCHAR(20), ratio_id INT,
  color_code VARCHAR(40), color_name VARCHAR(100), vehicle_make INT, vehicle_model INT, vehicle_year VARCHAR(10),
  vehicle_part VARCHAR(20), ip_address VARCHAR(50), is_painter TINYINT, lookup_date DATETIME(3) NOT NULL
  DEFAULT CURRENT_TIMESTAMP(3), KEY (user_id)
);

CREATE TABLE IF NOT EXISTS search_log (
  search_type VARCHAR(40), vehicle_make INT, vehicle_year VARCHAR(10), vehicle_color_name VARCHAR(20),
  vehicle_color_code VARCHAR(27), paint_company VARCHAR(100), formula_number VARCHAR(12), fleet_name VARCHAR(25),
  result_count INT, ip_address VARCHAR(50), vehicle_part INT, show_models TINYINT, vehicle_model INT,
  fleet_code VARCHAR(12), user_id BINARY(16), log_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
