DROP PROCEDURE IF EXISTS GetNextAMChallanNo;
DELIMITER //
CREATE PROCEDURE GetNextAMChallanNo(IN `@TOCode` VARCHAR(4))
BEGIN
  -- RETURN the serial (6 digits after challan year and office) of the office's next AM challan.
  SELECT IFNULL(MAX(r.ChallanNo MOD 1000000), 0) + 1 INTO @__ret
  FROM R1 r JOIN Challan_Details c ON c.STOCode = `@TOCode`
  WHERE r.ChallanNo DIV 1000000 = CAST(CONCAT(c.ChallanYear, c.STOCode) AS SIGNED);
END //
DELIMITER ;
