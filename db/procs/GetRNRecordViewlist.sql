DROP PROCEDURE IF EXISTS GetRNRecordViewlist;
DELIMITER //
CREATE PROCEDURE GetRNRecordViewlist(IN `@TransdateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT Rn.ChallanNo, Rn.SANo, Rn.SRCode, Rn.Amount FROM Rn JOIN R1 ON R1.ChallanNo = Rn.ChallanNo WHERE DATE(R1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@TOCode`) ORDER BY Rn.ChallanNo;
END //
DELIMITER ;
