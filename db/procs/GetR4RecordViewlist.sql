DROP PROCEDURE IF EXISTS GetR4RecordViewlist;
DELIMITER //
CREATE PROCEDURE GetR4RecordViewlist(IN `@TransdateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT R4.ChallanNo, R4.SlNo, R4.DPCode, R4.Amount, R4.Remarks FROM R4 JOIN R1 ON R1.ChallanNo = R4.ChallanNo WHERE DATE(R1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@TOCode`) ORDER BY R4.ChallanNo, R4.SlNo;
END //
DELIMITER ;
