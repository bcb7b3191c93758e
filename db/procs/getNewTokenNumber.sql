DROP PROCEDURE IF EXISTS getNewTokenNumber;
DELIMITER //
CREATE PROCEDURE getNewTokenNumber(OUT `@TokenNo` BIGINT, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Next token of the office, numbered as the counter numbers them (token year + office + 7-digit serial).
  UPDATE Challan_Details SET LastTokenNo = IFNULL(LastTokenNo, 0) + 1 WHERE STOCode = `@TOCode`;
  SELECT CAST(CONCAT(c.TokenYear, `@TOCode`, LPAD(d.LastTokenNo, 7, '0')) AS SIGNED) INTO `@TokenNo`
  FROM ControlMas c JOIN Challan_Details d ON d.STOCode = c.TOCode WHERE c.TOCode = `@TOCode`;
END //
DELIMITER ;
