DROP PROCEDURE IF EXISTS GetChallanFirstPart;
DELIMITER //
CREATE PROCEDURE GetChallanFirstPart(IN `@TOCode` VARCHAR(4))
BEGIN
  -- First part of a challan/token number: its year, then the office code.
  SELECT ChallanYear, STOCode FROM Challan_Details WHERE STOCode = `@TOCode`;
END //
DELIMITER ;
