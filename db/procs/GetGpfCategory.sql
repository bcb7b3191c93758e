DROP PROCEDURE IF EXISTS GetGpfCategory;
DELIMITER //
CREATE PROCEDURE GetGpfCategory()
BEGIN
  -- The share of the balance admissible for each nature, shown as "n%".
  SELECT NatureCode, CONCAT(Percentage, '%') AS Percentage FROM GpfLoanNature ORDER BY NatureCode;
END //
DELIMITER ;
