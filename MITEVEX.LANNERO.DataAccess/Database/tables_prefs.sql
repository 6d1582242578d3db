-- The preference screens: mix additives, ratio, refinish-hours and VOC preferences,
-- product costs, and the catalogue rows they need (product categories, container sizes,
-- currencies). Paint-quality preferences and the user's default ratios are in tables_search.sql.
-- Loaded before the package files; re-runnable.
CREATE DATABASE IF NOT EXISTS LANNERO;
USE LANNERO;

-- Product categories (CC clearcoat, PR primer, ...): the categories of the undercoat/clearcoat
-- ratios (mix_ratio.category_id) and of the refinish-hours settings, with their default ounces
-- per refinish hour.
CREATE TABLE IF NOT EXISTS product_category (category_code VARCHAR(20) PRIMARY KEY, category_name VARCHAR(100),
  ounces_per_refinish_hour DECIMAL(10,2) NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS container_size (size_id INT PRIMARY KEY, application_id INT NOT NULL, size_name VARCHAR(50),
  volume_in_gallon DECIMAL(12,6) NOT NULL, density_required INT NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS currency (currency_code VARCHAR(3) PRIMARY KEY, currency_name VARCHAR(100));

-- What a shop pays for a product: the price of one container of the size, and per gallon.
CREATE TABLE IF NOT EXISTS product_cost (user_id BINARY(16), application_id INT, product_id VARCHAR(20),
  container_size INT, product_cost DECIMAL(14,4), gal_cost DECIMAL(14,4), is_additive INT NOT NULL DEFAULT 0,
  PRIMARY KEY (user_id, application_id, product_id));

-- Preference sets (copied by COPYPREFERENCES): the additives and the ratios a user keeps, the
-- refinish-hours settings per product category and their on/off switch, the VOC switches
-- (VOC, SB spray booths, VC vehicle categories, PC product categories) and the user's own VOC
-- lists (list_type SB, VC or PC); a deleted list item keeps its row for the mixes that name it.
CREATE TABLE IF NOT EXISTS pref_additives (user_id BINARY(16), application_id INT, product_id VARCHAR(20),
  PRIMARY KEY (user_id, application_id, product_id));
CREATE TABLE IF NOT EXISTS pref_ratios (user_id BINARY(16), application_id INT, ratio_id INT,
  PRIMARY KEY (user_id, application_id, ratio_id));
CREATE TABLE IF NOT EXISTS pref_refinish (user_id BINARY(16), category_code VARCHAR(20) NOT NULL, required INT NOT NULL DEFAULT 0,
  adjustment DECIMAL(10,2), PRIMARY KEY (user_id, category_code));
CREATE TABLE IF NOT EXISTS pref_refinish_enabled (user_id BINARY(16) PRIMARY KEY, enabled INT NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS pref_voc (user_id BINARY(16), application_id INT, switch_name VARCHAR(3),
  enabled INT NOT NULL DEFAULT 0, PRIMARY KEY (user_id, application_id, switch_name));
CREATE TABLE IF NOT EXISTS pref_voc_list (id INT AUTO_INCREMENT PRIMARY KEY, user_id BINARY(16), application_id INT,
  list_type CHAR(2) NOT NULL, name VARCHAR(100), is_default INT NOT NULL DEFAULT 0, deleted INT NOT NULL DEFAULT 0,
  KEY (user_id, application_id, list_type));
