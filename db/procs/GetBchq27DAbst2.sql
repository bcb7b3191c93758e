DROP PROCEDURE IF EXISTS GetBchq27DAbst2;
DELIMITER //
CREATE PROCEDURE GetBchq27DAbst2(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Abstract of the period's 27D cheque vouchers per head and division: number of vouchers and amount.
  SELECT LEFT(d.DPCode, 11) AS p2dpcode, IFNULL(m.DOCODE, p.DOCode) AS docode1, IFNULL(m.DODESC, '') AS dodesc1,
    CAST(COUNT(DISTINCT p.TokenNo) AS SIGNED) AS cnt, CAST(SUM(d.Amt) AS SIGNED) AS gpay
  FROM P1 p JOIN P2 d ON d.TokenNo = p.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
    LEFT JOIN DdoMas o ON o.TOCode = SUBSTRING(p.TokenNo, 5, 4) AND o.DOCODE = p.DOCode
    LEFT JOIN DdoMas m ON m.TOCode = o.TOCode AND m.DOCODE = IFNULL(NULLIF(o.MAIN_DOCODE, ''), o.DOCODE)
  WHERE IFNULL(n.SANo, p.SRSANo) = '27D' AND IFNULL(p.AMSign, '') = '' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY 1, 2, 3 ORDER BY 1, 2;
END //
DELIMITER ;
