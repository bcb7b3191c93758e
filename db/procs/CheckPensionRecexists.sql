DROP PROCEDURE IF EXISTS CheckPensionRecexists;
DELIMITER //
CREATE PROCEDURE CheckPensionRecexists(IN `@PpoNo` VARCHAR(15), IN `@Month` TINYINT UNSIGNED, IN `@year` SMALLINT)
BEGIN
  -- a pension bill of the pensioner for the same month already audited
  SELECT TokenNo FROM PensionBr WHERE PpoNo = `@PpoNo` AND PensionMonth = `@Month` AND PensionYear = `@year`;
END //
DELIMITER ;
