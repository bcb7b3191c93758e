DROP PROCEDURE IF EXISTS GetR2RecordViewlist;
DELIMITER //
CREATE PROCEDURE GetR2RecordViewlist(IN `@TransdateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT R2.ChallanNo, R2.SlNo, R2.DPCode, R2.Amount, R2.Remarks FROM R2 JOIN R1 ON R1.ChallanNo = R2.ChallanNo WHERE DATE(R1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@TOCode`) ORDER BY R2.ChallanNo, R2.SlNo;
END //
DELIMITER ;
