DROP PROCEDURE IF EXISTS GpfNumDetail;
DELIMITER //
CREATE PROCEDURE GpfNumDetail(IN `@GPF` VARCHAR(20), IN `@gpfSuffix` VARCHAR(5))
BEGIN
  -- The subscriber of a GPF number (under the chosen suffix first, else any suffix).
  SELECT GpfSuffix AS gpfsuffix, EmpName AS empName, DOR AS dor, DOB AS dob, BillNature AS billNature FROM GpfMas
  WHERE GpfNo = `@GPF` ORDER BY GpfSuffix = `@gpfSuffix` DESC LIMIT 1;
END //
DELIMITER ;
