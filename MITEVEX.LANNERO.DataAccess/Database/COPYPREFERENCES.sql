-- Package COPYPREFERENCES: copies a user's preference sets to another user. A set is every LANNERO
-- table named pref_<set>...; its rows are keyed by user_id (and application_id where the table has it).
CREATE DATABASE IF NOT EXISTS COPYPREFERENCES;
DELIMITER //
CREATE OR REPLACE PROCEDURE COPYPREFERENCES.copy_set(IN p_set VARCHAR(30), IN p_from BINARY(16), IN p_to BINARY(16), IN p_application_id INT)
BEGIN
  DECLARE v_table VARCHAR(64);
  DECLARE v_done INT DEFAULT 0;
  DECLARE v_tables CURSOR FOR SELECT table_name FROM information_schema.tables
    WHERE table_schema = 'lannero' AND table_type = 'BASE TABLE' AND table_name LIKE CONCAT('pref\_', p_set, '%');
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
  SET @copy_from = p_from, @copy_to = p_to, @copy_app = p_application_id;
  OPEN v_tables;
  copy_tables: LOOP
    FETCH v_tables INTO v_table;
    IF v_done OR p_from = p_to THEN LEAVE copy_tables; END IF;
    SELECT GROUP_CONCAT(column_name ORDER BY ordinal_position),
           GROUP_CONCAT(IF(column_name = 'user_id', '?', column_name) ORDER BY ordinal_position),
           MAX(column_name = 'application_id' AND p_application_id IS NOT NULL)
      INTO @copy_columns, @copy_values, @copy_by_app
      FROM information_schema.columns
     WHERE table_schema = 'lannero' AND table_name = v_table AND extra NOT LIKE '%auto_increment%';
    SET @copy_where = IF(@copy_by_app, ' WHERE user_id = ? AND application_id = ?', ' WHERE user_id = ?');
    SET @copy_sql = CONCAT('DELETE FROM LANNERO.', v_table, @copy_where);
    PREPARE copy_statement FROM @copy_sql;
    IF @copy_by_app THEN EXECUTE copy_statement USING @copy_to, @copy_app; ELSE EXECUTE copy_statement USING @copy_to; END IF;
    SET @copy_sql = CONCAT('INSERT INTO LANNERO.', v_table, ' (', @copy_columns, ') SELECT ', @copy_values, ' FROM LANNERO.', v_table, @copy_where);
    PREPARE copy_statement FROM @copy_sql;
    IF @copy_by_app THEN EXECUTE copy_statement USING @copy_to, @copy_from, @copy_app; ELSE EXECUTE copy_statement USING @copy_to, @copy_from; END IF;
    DEALLOCATE PREPARE copy_statement;
  END LOOP;
  CLOSE v_tables;
END//
CREATE OR REPLACE PROCEDURE COPYPREFERENCES.scale_preferences(IN p_from_user_id BINARY(16), IN p_to_user_id BINARY(16), OUT p_success INT, OUT p_error VARCHAR(500))
BEGIN
  DECLARE EXIT HANDLER FOR SQLEXCEPTION
  BEGIN
    GET DIAGNOSTICS CONDITION 1 p_error = MESSAGE_TEXT;
    SET p_success = 0;
  END;
  CALL COPYPREFERENCES.copy_set('scale', p_from_user_id, p_to_user_id, NULL);
  SET p_success = 1, p_error = NULL;
END//
-- With p_include_shop_employees Y (or 1), the employees of the target account get the sets too.
CREATE OR REPLACE PROCEDURE COPYPREFERENCES.preferences(IN p_from_user_id BINARY(16), IN p_to_user_id BINARY(16), IN p_include_shop_employees VARCHAR(10),
  IN p_application_id INT, IN p_general INT, IN p_voc INT, IN p_quality INT, IN p_additives INT, IN p_ratios INT, IN p_refinish INT,
  OUT p_success INT, OUT p_error VARCHAR(500))
BEGIN
  DECLARE v_to BINARY(16);
  DECLARE v_done INT DEFAULT 0;
  DECLARE v_targets CURSOR FOR SELECT userid FROM LANNERO.lannero_users
    WHERE userid = p_to_user_id OR (parent_userid = p_to_user_id AND UPPER(p_include_shop_employees) IN ('Y', '1', 'TRUE'));
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION
  BEGIN
    GET DIAGNOSTICS CONDITION 1 p_error = MESSAGE_TEXT;
    SET p_success = 0;
  END;
  OPEN v_targets;
  copy_targets: LOOP
    FETCH v_targets INTO v_to;
    IF v_done THEN LEAVE copy_targets; END IF;
    IF p_general = 1 THEN CALL COPYPREFERENCES.copy_set('general', p_from_user_id, v_to, p_application_id); END IF;
    IF p_voc = 1 THEN CALL COPYPREFERENCES.copy_set('voc', p_from_user_id, v_to, p_application_id); END IF;
    IF p_quality = 1 THEN CALL COPYPREFERENCES.copy_set('quality', p_from_user_id, v_to, p_application_id); END IF;
    IF p_additives = 1 THEN CALL COPYPREFERENCES.copy_set('additives', p_from_user_id, v_to, p_application_id); END IF;
    IF p_ratios = 1 THEN CALL COPYPREFERENCES.copy_set('ratios', p_from_user_id, v_to, p_application_id); END IF;
    IF p_refinish = 1 THEN CALL COPYPREFERENCES.copy_set('refinish', p_from_user_id, v_to, p_application_id); END IF;
  END LOOP;
  CLOSE v_targets;
  SET p_success = 1, p_error = NULL;
END//
DELIMITER ;
