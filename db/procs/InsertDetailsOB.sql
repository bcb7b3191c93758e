DROP PROCEDURE IF EXISTS InsertDetailsOB;
DELIMITER //
CREATE PROCEDURE InsertDetailsOB(IN `@dpcode14` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@Month` TINYINT, IN `@Year` SMALLINT,
  IN `@OpenBalance` DECIMAL(18,2), IN `@TOCode` VARCHAR(4))
BEGIN
  INSERT IGNORE INTO DDOOpeningBalance (TOCode, DOCode, dpcode14, `Month`, `Year`, OpenBalance)
  VALUES (`@TOCode`, `@DOCode`, `@dpcode14`, `@Month`, `@Year`, `@OpenBalance`);
END //
DELIMITER ;
