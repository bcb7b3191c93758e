DROP PROCEDURE IF EXISTS GetDesignationCodeMas;
DELIMITER //
CREATE PROCEDURE GetDesignationCodeMas(`@Dept` VARCHAR(4))
BEGIN
  SELECT DesigCode, Designation FROM DesignationCodeMas WHERE DepartmentCode = `@Dept` ORDER BY Designation;
END //
DELIMITER ;
