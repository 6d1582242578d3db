-- SETTINGS, the search part: the user's default mix ratio of a product.
CREATE DATABASE IF NOT EXISTS SETTINGS;
USE SETTINGS;
DELIMITER //

-- Makes p_ratioid the user's only default among the ratios of its product, brand and category.
CREATE OR REPLACE PROCEDURE UpdateMixRatioDefault(p_ratioid VARCHAR(20), p_userid BINARY(16))
BEGIN
  DELETE d FROM LANNERO.pref_ratios_default d JOIN LANNERO.mix_ratio r ON r.ratio_id = d.ratio_id
    JOIN LANNERO.mix_ratio s ON s.ratio_id = p_ratioid
  WHERE d.user_id = p_userid AND r.product_id = s.product_id AND r.brand_id = s.brand_id AND r.category_id <=> s.category_id;
  INSERT INTO LANNERO.pref_ratios_default (user_id, ratio_id) SELECT p_userid, ratio_id FROM LANNERO.mix_ratio
  WHERE ratio_id = p_ratioid;
END//

DELIMITER ;
