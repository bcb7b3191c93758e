DROP PROCEDURE IF EXISTS GetNextChallanNo;
DELIMITER //
CREATE PROCEDURE GetNextChallanNo(IN `@TOCode` VARCHAR(4))
BEGIN
  -- RETURN the office's next challan number (challan year, STO code, 9-digit serial); the challan's insert takes it up
  SELECT CAST(CONCAT(ChallanYear, STOCode, LPAD(IFNULL(LastChallanNo, 0) + 1, 9, '0')) AS SIGNED) INTO @__ret
  FROM Challan_Details WHERE STOCode = `@TOCode`;
END //
DELIMITER ;
