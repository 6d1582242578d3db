-- SETTINGS, the scale part: scale preferences of a mix account's user, refinish-hours
-- flags and factors (tables_prefs.sql).
CREATE DATABASE IF NOT EXISTS SETTINGS;
USE SETTINGS;
DELIMITER //

CREATE OR REPLACE PROCEDURE GET_SCALE_SETTINGS(p_mix_account_id INT)
  SELECT ma.mix_account_id, s.user_id, s.scale_enabled, s.overpour_tolerance, s.label_type, s.remove_after_success_default,
    s.underpour_recalc, s.label_copies, s.ro_required_default, s.logging_enabled, s.print_label_color,
    s.print_label_product, s.print_label_rec_mix_color, s.print_label_rec_mix_product, s.scale_lock_down_mode
  FROM LANNERO.mix_account ma JOIN LANNERO.pref_scale s ON s.user_id = ma.user_id
  WHERE ma.mix_account_id = p_mix_account_id//

-- Whether the user requires refinish hours for mixes of the product category.
CREATE OR REPLACE PROCEDURE GetRefinishHoursCategoryFlag(p_user_id BINARY(16), p_category_code VARCHAR(20), OUT enabledFlag INT)
  SET enabledFlag = COALESCE((SELECT required FROM LANNERO.pref_refinish WHERE user_id = p_user_id
    AND category_code = p_category_code), 0)//

-- Ounces per refinish hour of the category: the user's adjustment when a user is given and has
-- one, else the category's default.
CREATE OR REPLACE PROCEDURE RefinishHoursConversionFactor(p_category_code VARCHAR(20), p_user_id BINARY(16), OUT conversionFactor DECIMAL(10,2))
  SET conversionFactor = COALESCE((SELECT adjustment FROM LANNERO.pref_refinish WHERE user_id = p_user_id
    AND category_code = p_category_code), (SELECT ounces_per_refinish_hour FROM LANNERO.product_category
    WHERE category_code = p_category_code))//

DELIMITER ;
