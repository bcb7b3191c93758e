DROP PROCEDURE IF EXISTS GetDeptMainCode;
DELIMITER //
CREATE PROCEDURE GetDeptMainCode()
BEGIN
  SELECT DepartmentCode, DepartmentName FROM DepartmentMas ORDER BY DepartmentName;
END //
DELIMITER ;
