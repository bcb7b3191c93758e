DROP PROCEDURE IF EXISTS GetBlist27DforNonGazOff;
DELIMITER //
CREATE PROCEDURE GetBlist27DforNonGazOff(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's sub-account 27D cheque vouchers per head (P2), with the sub-division DO and its division (main DO), by head, division and DO.
  SELECT p.TokenNo, d.DPCode AS p2dpcode, p.DOCode AS docode, IFNULL(m.DOCODE, p.DOCode) AS docode1, IFNULL(o.DODESC, '') AS dodesc,
    IFNULL(m.DODESC, '') AS dodesc1, LEFT(IFNULL(NULLIF(o.SUBCODE, ''), '00'), 2) AS subcode1, SUBSTRING(p.TokenNo, 5, 4) AS STOCode, d.Amt AS amt,
    DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS date1, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS VoucherNo, IFNULL(p.chequeno, '') AS Cvno
  FROM P1 p JOIN P2 d ON d.TokenNo = p.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
    LEFT JOIN DdoMas o ON o.TOCode = SUBSTRING(p.TokenNo, 5, 4) AND o.DOCODE = p.DOCode
    LEFT JOIN DdoMas m ON m.TOCode = o.TOCode AND m.DOCODE = IFNULL(NULLIF(o.MAIN_DOCODE, ''), o.DOCODE)
  WHERE IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = '27D' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY LEFT(d.DPCode, 11), 4, 3, p.TokenNo;
END //
DELIMITER ;
