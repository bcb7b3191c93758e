DROP PROCEDURE IF EXISTS GetDesignationCodeMas1;
DELIMITER //
CREATE PROCEDURE GetDesignationCodeMas1()
BEGIN
  SELECT Designation FROM DesignationMas ORDER BY Designation;
END //
DELIMITER ;
