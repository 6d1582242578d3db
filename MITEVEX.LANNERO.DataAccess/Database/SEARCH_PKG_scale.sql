-- SEARCH_PKG, the scale part: how many active mix ratios a product has in a brand (and
-- category when given). Tables: tables_search.sql.
CREATE DATABASE IF NOT EXISTS SEARCH_PKG;
USE SEARCH_PKG;
DELIMITER //

CREATE OR REPLACE PROCEDURE GetMixRatioCount(P_productID VARCHAR(20), P_brandID VARCHAR(20), P_categoryID VARCHAR(20),
  P_userID BINARY(16), P_applicationID INT, OUT o_mixratiocount INT)
  SELECT COUNT(*) INTO o_mixratiocount FROM LANNERO.mix_ratio
  WHERE product_id = P_productID AND brand_id = P_brandID AND is_active = 1
    AND (IFNULL(P_categoryID, '') = '' OR category_id = P_categoryID)//

DELIMITER ;
