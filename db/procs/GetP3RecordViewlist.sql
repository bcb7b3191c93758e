DROP PROCEDURE IF EXISTS GetP3RecordViewlist;
DELIMITER //
CREATE PROCEDURE GetP3RecordViewlist(IN `@TransdateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT P3.TokenNo, P3.MHCode, P3.DPCode, P3.Amt, P3.RSANo, P3.OrderNo FROM P3 JOIN P1 ON P1.TokenNo = P3.TokenNo WHERE DATE(P1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@TOCode`) ORDER BY P3.TokenNo, P3.OrderNo;
END //
DELIMITER ;
