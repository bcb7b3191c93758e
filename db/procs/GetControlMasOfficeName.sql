DROP PROCEDURE IF EXISTS GetControlMasOfficeName;
DELIMITER //
CREATE PROCEDURE GetControlMasOfficeName(IN `@TOCode` VARCHAR(4))
BEGIN
  SET @__ret = IFNULL((SELECT Office FROM ControlMas WHERE TOCode = `@TOCode`), '');
END //
DELIMITER ;
