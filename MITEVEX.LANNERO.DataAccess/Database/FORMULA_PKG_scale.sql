-- FORMULA_PKG, the scale part: years a formula is used, the undercoat/clearcoat (staple)
-- header of a mix ratio, and the data sheets of a brand's quality. Tables: tables_search.sql.
CREATE DATABASE IF NOT EXISTS FORMULA_PKG;
USE FORMULA_PKG;
ALTER TABLE LANNERO.quality ADD COLUMN IF NOT EXISTS pds_file VARCHAR(200), ADD COLUMN IF NOT EXISTS msds_file VARCHAR(200);
DELIMITER //

-- The years formula p_formula_number (alternate p_alt_no) paints colour code p_mfg_cd of make p_make.
CREATE OR REPLACE PROCEDURE GET_FORMULA_USAGE(p_alt_no INT, p_mfg_cd VARCHAR(40), p_make INT, p_formula_number VARCHAR(40))
  SELECT MIN(u.beg_year) AS beg_year, MAX(u.end_year) AS end_year
  FROM LANNERO.formula f JOIN LANNERO.formula_usage u ON u.unique_formula_number = f.unique_formula_number
  WHERE f.formula_number = p_formula_number AND (p_alt_no IS NULL OR f.alt_no = p_alt_no) AND u.mfg_id = p_make
    AND (IFNULL(p_mfg_cd, '') = '' OR u.ext_cd = p_mfg_cd)
  GROUP BY f.formula_number//

CREATE OR REPLACE PROCEDURE GET_STAPLE_HEADER(p_ratio_id INT)
  SELECT r.brand_id AS brand, r.product_id AS product, p.product_name, r.category_id AS category_code
  FROM LANNERO.mix_ratio r LEFT JOIN LANNERO.product p ON p.product_id = r.product_id
  WHERE r.ratio_id = p_ratio_id//

CREATE OR REPLACE PROCEDURE Get_PDS_File_Name(p_brandid VARCHAR(20), p_qualityid VARCHAR(20))
  SELECT pds_file FROM LANNERO.quality WHERE brd_id = p_brandid AND ql_cd = p_qualityid//

CREATE OR REPLACE PROCEDURE Get_MSDS_File_Name(p_brandid VARCHAR(20), p_qualityid VARCHAR(20))
  SELECT msds_file FROM LANNERO.quality WHERE brd_id = p_brandid AND ql_cd = p_qualityid//

DELIMITER ;
