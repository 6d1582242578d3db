-- FAVORITES_PKG: a main account's favourite mix ratios and which of them show on its home page.
-- A deleted favourite keeps its row with who_deleted set. Tables: tables_search.sql.
CREATE DATABASE IF NOT EXISTS FAVORITES_PKG;
USE FAVORITES_PKG;
DELIMITER //

CREATE OR REPLACE PROCEDURE GetFavorites(p_group_user_id BINARY(16), p_applicationid INT)
  SELECT v.favorite_id, v.ratio_id, v.user_description, p.product_name product, v.showonhomepage
  FROM LANNERO.favorite v LEFT JOIN LANNERO.mix_ratio r ON r.ratio_id = v.ratio_id
    LEFT JOIN LANNERO.product p ON p.product_id = r.product_id
  WHERE v.group_user_id = p_group_user_id AND v.app_id = p_applicationid AND v.who_deleted IS NULL
  ORDER BY v.favorite_id//

CREATE OR REPLACE PROCEDURE IsAlreadyFavorite(p_ratio_id INT, p_group_user_id BINARY(16), p_applicationid INT, OUT isexist INT)
  SELECT COUNT(*) INTO isexist FROM LANNERO.favorite WHERE ratio_id = p_ratio_id AND group_user_id = p_group_user_id
    AND app_id = p_applicationid AND who_deleted IS NULL//

CREATE OR REPLACE PROCEDURE GetFavoriteItem(p_ratio_id INT, p_group_user_id BINARY(16), p_applicationid INT)
  SELECT favorite_id, user_description, showonhomepage FROM LANNERO.favorite WHERE ratio_id = p_ratio_id
    AND group_user_id = p_group_user_id AND app_id = p_applicationid AND who_deleted IS NULL//

CREATE OR REPLACE PROCEDURE AddToFavorites(p_group_user_id BINARY(16), p_ratio_id INT, p_user_description VARCHAR(200),
  p_user_created BINARY(16), p_applicationid INT)
  INSERT INTO LANNERO.favorite (group_user_id, ratio_id, user_description, user_created, app_id)
  VALUES (p_group_user_id, p_ratio_id, p_user_description, p_user_created, p_applicationid)//

CREATE OR REPLACE PROCEDURE updateuserdescription(p_favorite_id INT, p_user_description VARCHAR(200), p_who_updated BINARY(16))
  UPDATE LANNERO.favorite SET user_description = p_user_description, who_updated = p_who_updated
  WHERE favorite_id = p_favorite_id//

CREATE OR REPLACE PROCEDURE DeleteFromFavorites(p_favorite_id INT, p_who_deleted BINARY(16))
  UPDATE LANNERO.favorite SET who_deleted = p_who_deleted, showonhomepage = 0
  WHERE favorite_id = p_favorite_id AND who_deleted IS NULL//

CREATE OR REPLACE PROCEDURE RemoveFromFavorites(p_ratio_id INT, p_group_user_id BINARY(16), p_applicationid INT,
  p_who_deleted BINARY(16))
  UPDATE LANNERO.favorite SET who_deleted = p_who_deleted, showonhomepage = 0 WHERE ratio_id = p_ratio_id
    AND group_user_id = p_group_user_id AND app_id = p_applicationid AND who_deleted IS NULL//

CREATE OR REPLACE PROCEDURE AddToHomePage(p_favorite_id INT)
  UPDATE LANNERO.favorite SET showonhomepage = 1 WHERE favorite_id = p_favorite_id//

CREATE OR REPLACE PROCEDURE RemoveFromHomePage(p_favorite_id INT)
  UPDATE LANNERO.favorite SET showonhomepage = 0 WHERE favorite_id = p_favorite_id//

DELIMITER ;
