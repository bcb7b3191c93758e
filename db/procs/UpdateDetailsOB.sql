DROP PROCEDURE IF EXISTS UpdateDetailsOB;
DELIMITER //
CREATE PROCEDURE UpdateDetailsOB(IN `@dpcode14` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@Month` TINYINT, IN `@Year` SMALLINT,
  IN `@OpenBalance` DECIMAL(18,2), IN `@TOCode` VARCHAR(4))
BEGIN
  UPDATE DDOOpeningBalance SET OpenBalance = `@OpenBalance`
  WHERE TOCode = `@TOCode` AND DOCode = `@DOCode` AND dpcode14 = `@dpcode14` AND `Month` = `@Month` AND `Year` = `@Year`;
END //
DELIMITER ;
