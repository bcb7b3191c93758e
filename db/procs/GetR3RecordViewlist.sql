DROP PROCEDURE IF EXISTS GetR3RecordViewlist;
DELIMITER //
CREATE PROCEDURE GetR3RecordViewlist(IN `@TransdateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT R3.ChallanNo, R3.SlNo, R3.MHCode, R3.DPCode, R3.Amount FROM R3 JOIN R1 ON R1.ChallanNo = R3.ChallanNo WHERE DATE(R1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@TOCode`) ORDER BY R3.ChallanNo, R3.SlNo;
END //
DELIMITER ;
