DROP PROCEDURE IF EXISTS get_empidsuffix;
DELIMITER //
CREATE PROCEDURE get_empidsuffix()
BEGIN
  SELECT GpfSuffix AS EmpIdSuffix FROM GpfSuffixMas ORDER BY GpfSuffix;
END //
DELIMITER ;
