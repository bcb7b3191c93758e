DROP PROCEDURE IF EXISTS GetAllDepartments;
DELIMITER //
CREATE PROCEDURE GetAllDepartments()
BEGIN
  SELECT DepartmentCode, DepartmentName FROM DepartmentMas ORDER BY DepartmentName;
END //
DELIMITER ;
