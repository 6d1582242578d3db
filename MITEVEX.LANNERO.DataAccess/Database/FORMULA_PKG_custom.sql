-- FORMULA_PKG, the custom formula part: the catalogue lookups a new custom formula header
-- is chosen from. Tables: tables_search.sql, tables_custom.sql. A user sees only the qualities of
-- its paint quality preferences (SEARCH_PKG.quality_preferred).
CREATE DATABASE IF NOT EXISTS FORMULA_PKG;
USE FORMULA_PKG;
DELIMITER //

-- Brands with a preferred quality that has formulas in the application.
CREATE OR REPLACE PROCEDURE GetBrands(p_userId BINARY(16), p_appid INT)
  SELECT DISTINCT b.brd_id brand_id, b.brand_name FROM LANNERO.brand b JOIN LANNERO.quality q ON q.brd_id = b.brd_id
  WHERE SEARCH_PKG.quality_preferred(p_userId, p_appid, q.ql_cd)
    AND EXISTS (SELECT 1 FROM LANNERO.formula f WHERE f.ql_cd = q.ql_cd AND f.app_id = p_appid)
  ORDER BY b.brand_name//

-- The preferred qualities of a brand; only p_qualityId when it is given.
CREATE OR REPLACE PROCEDURE GetPaintQualities(p_brandId VARCHAR(20), p_qualityId VARCHAR(20), p_userId BINARY(16), p_app_id INT)
  SELECT q.ql_cd quality_id, q.quality_name, b.brand_name FROM LANNERO.quality q LEFT JOIN LANNERO.brand b ON b.brd_id = q.brd_id
  WHERE q.brd_id = p_brandId AND (IFNULL(p_qualityId, '') = '' OR q.ql_cd = p_qualityId)
    AND SEARCH_PKG.quality_preferred(p_userId, p_app_id, q.ql_cd)
  ORDER BY q.quality_name//

CREATE OR REPLACE PROCEDURE GetDefaultColorName(p_Ufn INT)
  SELECT gnc_nm color_name FROM LANNERO.formula WHERE unique_formula_number = p_Ufn//

-- The application layers the formulas of a brand's quality use.
CREATE OR REPLACE PROCEDURE GetApplicationLayers(p_brandId VARCHAR(20), p_qualityId VARCHAR(20), p_culture VARCHAR(10))
  SELECT DISTINCT a.app_cd application_layer_id, a.app_desc application_layer_name
  FROM LANNERO.application_layer a JOIN LANNERO.formula f ON f.app_cd = a.app_cd
  WHERE f.brd_id = p_brandId AND f.ql_cd = p_qualityId ORDER BY a.app_desc//

CREATE OR REPLACE PROCEDURE GetFormulaPrefixes(p_brandId VARCHAR(20), p_qualityId VARCHAR(20), p_userId BINARY(16), p_applicationId INT)
  SELECT DISTINCT formula_prefix FROM LANNERO.profit_level WHERE brd_id = p_brandId AND ql_cd = p_qualityId
  ORDER BY formula_prefix//

CREATE OR REPLACE PROCEDURE GETCOSTSUFFIXES(p_brandId VARCHAR(20), p_qualityId VARCHAR(20), p_formulaprefix VARCHAR(20),
  p_userId BINARY(16), p_applicationId INT)
  SELECT brd_id brand_code, ql_cd quality_code, profit_level_id, profit_cost_code, product_type FROM LANNERO.profit_level
  WHERE brd_id = p_brandId AND ql_cd = p_qualityId AND formula_prefix = p_formulaprefix ORDER BY profit_level_id//

DELIMITER ;
