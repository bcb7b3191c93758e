DROP PROCEDURE IF EXISTS insindmas;
DELIMITER //
CREATE PROCEDURE insindmas(IN `@indcode` VARCHAR(5), IN `@description` VARCHAR(50), IN `@chq1` VARCHAR(100), IN `@chq2` VARCHAR(100),
  IN `@TOCode` VARCHAR(4), IN `@mode` VARCHAR(1))
BEGIN
  IF `@mode` = 'I' THEN
    INSERT IGNORE INTO Indmas (Indcode, TOCode, Indname, cheque1, cheque2) VALUES (`@indcode`, `@TOCode`, `@description`, `@chq1`, `@chq2`);
  ELSE
    UPDATE Indmas SET Indname = `@description`, cheque1 = `@chq1`, cheque2 = `@chq2` WHERE Indcode = `@indcode` AND TOCode = `@TOCode`;
  END IF;
END //
DELIMITER ;
