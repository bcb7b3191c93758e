DROP PROCEDURE IF EXISTS Add_Pleaders;
DELIMITER //
CREATE PROCEDURE Add_Pleaders(`@CaseNo` CHAR(20), `@TokenNo` BIGINT, `@Date` DATETIME, `@Amount` DECIMAL(12,2), `@Subject` VARCHAR(50))
BEGIN
  INSERT INTO Pleaders (CaseNo, TokenNo, Subject, `Date`, Amount) VALUES (`@CaseNo`, `@TokenNo`, `@Subject`, `@Date`, `@Amount`)
  ON DUPLICATE KEY UPDATE `Date` = `@Date`, Amount = `@Amount`;
END //
DELIMITER ;
