DROP PROCEDURE IF EXISTS GetBchq27DAbst;
DELIMITER //
CREATE PROCEDURE GetBchq27DAbst(IN `@subcode1` NVARCHAR(2), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@p2dpcode` NVARCHAR(11), IN `@docode` NVARCHAR(11))
BEGIN
  -- Abstract of a division's 27D cheque vouchers under a head: per sub-division DO, the number of vouchers and their amount.
  SELECT IFNULL(o.DODESC, p.DOCode) AS desc1, CAST(COUNT(DISTINCT p.TokenNo) AS SIGNED) AS cnt, CAST(SUM(d.Amt) AS SIGNED) AS gpay
  FROM P1 p JOIN P2 d ON d.TokenNo = p.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
    LEFT JOIN DdoMas o ON o.TOCode = SUBSTRING(p.TokenNo, 5, 4) AND o.DOCODE = p.DOCode
    LEFT JOIN DdoMas m ON m.TOCode = o.TOCode AND m.DOCODE = IFNULL(NULLIF(o.MAIN_DOCODE, ''), o.DOCODE)
  WHERE IFNULL(n.SANo, p.SRSANo) = '27D' AND IFNULL(p.AMSign, '') = '' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND LEFT(d.DPCode, 11) = `@p2dpcode`
    AND IFNULL(m.DOCODE, p.DOCode) = `@docode` AND LEFT(IFNULL(NULLIF(o.SUBCODE, ''), '00'), 2) = `@subcode1`
  GROUP BY 1 ORDER BY 1;
END //
DELIMITER ;
