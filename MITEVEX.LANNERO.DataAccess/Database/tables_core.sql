-- Core tables of the MariaDB stand-in for the Oracle database (database LANNERO): membership
-- (the ora_aspnet_* tables of the Oracle ASP.NET providers), users, customers, employees,
-- application settings, user preferences and the error log. Oracle RAW(16) is BINARY(16),
-- NUMBER(1) flags are INT. Re-runnable.
CREATE DATABASE IF NOT EXISTS LANNERO;
USE LANNERO;

CREATE TABLE IF NOT EXISTS ora_aspnet_applications (
  applicationid BINARY(16) PRIMARY KEY,
  applicationname VARCHAR(256) NOT NULL,
  loweredapplicationname VARCHAR(256) NOT NULL UNIQUE,
  description VARCHAR(256));

CREATE TABLE IF NOT EXISTS ora_aspnet_users (
  applicationid BINARY(16) NOT NULL,
  userid BINARY(16) PRIMARY KEY,
  username VARCHAR(256) NOT NULL,
  loweredusername VARCHAR(256) NOT NULL,
  isanonymous INT NOT NULL DEFAULT 0,
  lastactivitydate DATETIME NOT NULL,
  UNIQUE (applicationid, loweredusername));

CREATE TABLE IF NOT EXISTS ora_aspnet_membership (
  applicationid BINARY(16) NOT NULL,
  userid BINARY(16) PRIMARY KEY,
  password VARCHAR(128) NOT NULL,
  passwordformat INT NOT NULL,
  passwordsalt VARCHAR(128) NOT NULL,
  email VARCHAR(256),
  loweredemail VARCHAR(256),
  passwordquestion VARCHAR(256),
  passwordanswer VARCHAR(128),
  isapproved INT NOT NULL,
  islockedout INT NOT NULL,
  createdate DATETIME NOT NULL,
  lastlogindate DATETIME NOT NULL,
  lastpasswordchangeddate DATETIME NOT NULL,
  lastlockoutdate DATETIME NOT NULL,
  failedpasswordattemptcount INT NOT NULL DEFAULT 0,
  comments VARCHAR(2000));

CREATE TABLE IF NOT EXISTS ora_aspnet_roles (
  applicationid BINARY(16) NOT NULL,
  roleid BINARY(16) PRIMARY KEY,
  rolename VARCHAR(256) NOT NULL,
  loweredrolename VARCHAR(256) NOT NULL,
  description VARCHAR(256),
  UNIQUE (applicationid, loweredrolename));

CREATE TABLE IF NOT EXISTS ora_aspnet_usersinroles (
  userid BINARY(16) NOT NULL,
  roleid BINARY(16) NOT NULL,
  PRIMARY KEY (userid, roleid));

-- Role hierarchy: holding parentroleid grants roleid.
CREATE TABLE IF NOT EXISTS fe_group_roles (
  roleid BINARY(16) NOT NULL,
  parentroleid BINARY(16) NOT NULL,
  PRIMARY KEY (roleid, parentroleid));

-- One row per membership user; parent_userid is the main account (itself for a main account).
CREATE TABLE IF NOT EXISTS lannero_users (
  userid BINARY(16) PRIMARY KEY,
  first_name VARCHAR(100),
  last_name VARCHAR(100),
  company_name VARCHAR(200),
  parent_userid BINARY(16) NOT NULL,
  country_code VARCHAR(3),
  currency_code VARCHAR(3),
  employee_eid VARCHAR(50),
  cust_key VARCHAR(50),
  KEY (parent_userid));

-- HR source of the employees who may sign in with their EID and HR password (VALIDATION_PKG).
CREATE TABLE IF NOT EXISTS hr_employees (
  employee_eid VARCHAR(50) PRIMARY KEY,
  password VARCHAR(50),
  first_name VARCHAR(100),
  last_name VARCHAR(100),
  company_email VARCHAR(256),
  country_code VARCHAR(3),
  is_active INT NOT NULL DEFAULT 1);

CREATE TABLE IF NOT EXISTS customers (
  cust_key INT PRIMARY KEY,
  account_number VARCHAR(30),
  facility_code VARCHAR(30),
  name VARCHAR(200),
  address_1 VARCHAR(200),
  address_2 VARCHAR(200),
  city VARCHAR(100),
  state VARCHAR(50),
  zip VARCHAR(20),
  country VARCHAR(50),
  phone_number VARCHAR(30),
  fax_number VARCHAR(30),
  web_customer_type VARCHAR(50));

-- A shop's mix account belongs to its main account user.
CREATE TABLE IF NOT EXISTS mix_account (
  mix_account_id INT AUTO_INCREMENT PRIMARY KEY,
  user_id BINARY(16) NOT NULL UNIQUE);

-- Painter (employee) accounts of a main account.
CREATE TABLE IF NOT EXISTS customer_account_employee (
  customer_account_employee_id INT AUTO_INCREMENT PRIMARY KEY,
  user_id BINARY(16) NOT NULL UNIQUE,
  enabled INT NOT NULL DEFAULT 1);

CREATE TABLE IF NOT EXISTS employee_timeout (
  user_id BINARY(16) PRIMARY KEY,
  painter_timeout INT NOT NULL,
  isenabled INT NOT NULL);

-- The kiosk's own settings: a single row, id 1.
CREATE TABLE IF NOT EXISTS application_settings (
  id INT PRIMARY KEY,
  license_key VARCHAR(100),
  is_login_automated INT NOT NULL DEFAULT 0,
  serial_port VARCHAR(30));

-- Preference sets: every table named pref_<set>... holds rows keyed by user_id and is copied by
-- COPYPREFERENCES (sets: general, voc, quality, additives, ratios, refinish, scale).
CREATE TABLE IF NOT EXISTS pref_general (
  user_id BINARY(16) NOT NULL,
  application_id INT NOT NULL,
  default_unit VARCHAR(20),
  default_container VARCHAR(20),
  ifex INT NOT NULL DEFAULT 0,
  PRIMARY KEY (user_id, application_id));

CREATE TABLE IF NOT EXISTS pref_scale (
  user_id BINARY(16) PRIMARY KEY,
  scale_enabled INT NOT NULL DEFAULT 0,
  overpour_tolerance DECIMAL(10,4) NOT NULL DEFAULT 0.5,
  label_type VARCHAR(20) NOT NULL DEFAULT 'STANDARD',
  remove_after_success_default INT NOT NULL DEFAULT 1,
  underpour_recalc INT NOT NULL DEFAULT 0,
  label_copies INT NOT NULL DEFAULT 1,
  ro_required_default INT NOT NULL DEFAULT 0,
  logging_enabled INT NOT NULL DEFAULT 0,
  print_label_color INT NOT NULL DEFAULT 1,
  print_label_product INT NOT NULL DEFAULT 1,
  print_label_rec_mix_color INT NOT NULL DEFAULT 1,
  print_label_rec_mix_product INT NOT NULL DEFAULT 1,
  scale_lock_down_mode INT NOT NULL DEFAULT 0);

CREATE TABLE IF NOT EXISTS error_log (
  error_id INT AUTO_INCREMENT PRIMARY KEY,
  log_date DATETIME NOT NULL,
  application_name VARCHAR(100),
  server VARCHAR(100),
  message VARCHAR(4000),
  exception_type VARCHAR(50),
  stack_trace VARCHAR(4000),
  browser VARCHAR(200),
  referrer VARCHAR(1000),
  url VARCHAR(1000),
  ip VARCHAR(50),
  username VARCHAR(256),
  additional_info VARCHAR(4000));

-- Schema MEMBERSHIP: 012's SQL names membership.ora_aspnet_* and membership.fe_group_roles.
CREATE DATABASE IF NOT EXISTS MEMBERSHIP;
CREATE OR REPLACE VIEW MEMBERSHIP.ora_aspnet_applications AS SELECT * FROM LANNERO.ora_aspnet_applications;
CREATE OR REPLACE VIEW MEMBERSHIP.ora_aspnet_users AS SELECT * FROM LANNERO.ora_aspnet_users;
CREATE OR REPLACE VIEW MEMBERSHIP.ora_aspnet_roles AS SELECT * FROM LANNERO.ora_aspnet_roles;
CREATE OR REPLACE VIEW MEMBERSHIP.ora_aspnet_usersinroles AS SELECT * FROM LANNERO.ora_aspnet_usersinroles;
CREATE OR REPLACE VIEW MEMBERSHIP.fe_group_roles AS SELECT * FROM LANNERO.fe_group_roles;
