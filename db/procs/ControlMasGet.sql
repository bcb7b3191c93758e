DROP PROCEDURE IF EXISTS ControlMasGet;
DELIMITER //
CREATE PROCEDURE ControlMasGet(IN `@TOCode` VARCHAR(4))
BEGIN
  -- the office's control row, as the login reads it
  CALL GetControlMas(`@TOCode`);
END //
DELIMITER ;
