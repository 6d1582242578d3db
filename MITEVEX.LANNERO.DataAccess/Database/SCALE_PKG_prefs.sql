-- SCALE_PKG, the product-cost part: grams per gallon of an ingredient.
CREATE DATABASE IF NOT EXISTS SCALE_PKG;
CREATE OR REPLACE PROCEDURE SCALE_PKG.GETGALGRAMFACTORBYINGREDIENT(p_ingredient_sales_number VARCHAR(40))
  SELECT gal_gram_wt AS ingredient_gallon_weight FROM LANNERO.ingredient WHERE sls_no = p_ingredient_sales_number;
