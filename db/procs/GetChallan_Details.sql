DROP PROCEDURE IF EXISTS GetChallan_Details;
DELIMITER //
CREATE PROCEDURE GetChallan_Details(`@TOCode` VARCHAR(4))
BEGIN
  SELECT STOCode, ChallanYear, LastChallanNo, LastTokenNo FROM Challan_Details WHERE STOCode = `@TOCode`;
END //
DELIMITER ;
