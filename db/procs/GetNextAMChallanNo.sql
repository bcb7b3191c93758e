DROP PROCEDURE IF EXISTS GetNextAMChallanNo;
DELIMITER //
CREATE PROCEDURE GetNextAMChallanNo(IN `@TOCode` VARCHAR(4))
BEGIN
  -- RETURN the serial (6 digits after challan year and office) of the office's next AM challan.
  SELECT IFNULL(LastAMChallanNo, 0) + 1 INTO @__ret FROM Challan_Details WHERE STOCode = `@TOCode`;
END //
DELIMITER ;
