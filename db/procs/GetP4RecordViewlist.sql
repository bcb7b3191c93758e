DROP PROCEDURE IF EXISTS GetP4RecordViewlist;
DELIMITER //
CREATE PROCEDURE GetP4RecordViewlist(IN `@TransdateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT P4.TokenNo, P4.Nature, P4.DPCode, P4.Amt, P4.OrderNo FROM P4 JOIN P1 ON P1.TokenNo = P4.TokenNo WHERE DATE(P1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@TOCode`) ORDER BY P4.TokenNo, P4.OrderNo;
END //
DELIMITER ;
