DROP PROCEDURE IF EXISTS GetNextAMTokenNumber;
DELIMITER //
CREATE PROCEDURE GetNextAMTokenNumber(IN `@TOCode` VARCHAR(4))
BEGIN
  -- RETURN the serial of the office's next AM token, taken now.
  UPDATE Challan_Details SET LastAMTokenNo = IFNULL(LastAMTokenNo, 0) + 1 WHERE STOCode = `@TOCode`;
  SELECT LastAMTokenNo INTO @__ret FROM Challan_Details WHERE STOCode = `@TOCode`;
END //
DELIMITER ;
