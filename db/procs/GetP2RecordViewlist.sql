DROP PROCEDURE IF EXISTS GetP2RecordViewlist;
DELIMITER //
CREATE PROCEDURE GetP2RecordViewlist(IN `@TransdateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT P2.TokenNo, P2.DPCode, P2.Amt, P2.Part, P2.OrderNo, P2.Remarks FROM P2 JOIN P1 ON P1.TokenNo = P2.TokenNo WHERE DATE(P1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@TOCode`) ORDER BY P2.TokenNo, P2.OrderNo;
END //
DELIMITER ;
