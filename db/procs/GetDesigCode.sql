DROP PROCEDURE IF EXISTS GetDesigCode;
DELIMITER //
CREATE PROCEDURE GetDesigCode()
BEGIN
  SELECT Designation AS Desig_Code, Designation AS Desig FROM DesignationMas ORDER BY Designation;
END //
DELIMITER ;
