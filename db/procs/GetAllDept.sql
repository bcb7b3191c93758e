DROP PROCEDURE IF EXISTS GetAllDept;
DELIMITER //
CREATE PROCEDURE GetAllDept()
BEGIN
  SELECT DepartmentCode AS officecode, DepartmentName AS officename FROM DepartmentMas ORDER BY DepartmentName;
END //
DELIMITER ;
