DROP PROCEDURE IF EXISTS GetNextAMTokenNumber;
DELIMITER //
CREATE PROCEDURE GetNextAMTokenNumber(IN `@TOCode` VARCHAR(4))
BEGIN
  -- RETURN the serial of the office's next token, taken for an AM token (the counter goes on after it).
  UPDATE Challan_Details SET LastTokenNo = IFNULL(LastTokenNo, 0) + 1 WHERE STOCode = `@TOCode`;
  SELECT LastTokenNo INTO @__ret FROM Challan_Details WHERE STOCode = `@TOCode`;
END //
DELIMITER ;
