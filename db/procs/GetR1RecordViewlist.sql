DROP PROCEDURE IF EXISTS GetR1RecordViewlist;
DELIMITER //
CREATE PROCEDURE GetR1RecordViewlist(IN `@TransdateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT R1.ChallanNo, R1.Nature, R1.PaymentType, R1.DOType, R1.DOCode, R1.DPCode, R1.GPay, R1.Deduction, R1.NPay, R1.NOC, R1.Remitter, R1.SubAccountNo, R1.InputBy
  FROM R1 WHERE DATE(R1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@TOCode`) ORDER BY R1.ChallanNo;
END //
DELIMITER ;
