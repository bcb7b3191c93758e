DROP PROCEDURE IF EXISTS Add_Awards;
DELIMITER //
CREATE PROCEDURE Add_Awards(`@TokenNo` BIGINT, `@Name` VARCHAR(30), `@Date` DATETIME, `@Designation` VARCHAR(30), `@Department` CHAR(10), `@AwardType` CHAR(10), `@Amount` DECIMAL(12,2))
BEGIN
  INSERT INTO Awards (TokenNo, Name, `Date`, Designation, Department, AwardType, Amount) VALUES (`@TokenNo`, `@Name`, `@Date`, `@Designation`, `@Department`, `@AwardType`, `@Amount`)
  ON DUPLICATE KEY UPDATE Name = `@Name`, `Date` = `@Date`, Designation = `@Designation`, Department = `@Department`, AwardType = `@AwardType`, Amount = `@Amount`;
END //
DELIMITER ;
