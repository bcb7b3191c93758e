DROP PROCEDURE IF EXISTS GetPaymentPostingReportRegister1;
DELIMITER //
CREATE PROCEDURE GetPaymentPostingReportRegister1(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Passed bills posted per major head, sub-account, treasury and day: gross (P1) and credits to receipts (P4).
  SELECT LEFT(p.DPCode, 4) AS mhcode, IFNULL(p.SubAccountNo, '') AS sano, c.TOCode AS tocode, DATE_FORMAT(p.`date`, '%d/%m/%Y') AS dt,
    CAST(SUM(IFNULL(p.GPay, 0)) AS SIGNED) AS p1Gpay,
    CAST(IFNULL(SUM((SELECT SUM(IFNULL(q.Amt, 0)) FROM P4 q WHERE q.TokenNo = p.TokenNo)), 0) AS SIGNED) AS p4Gpay
  FROM P1 p JOIN CounterStage c ON c.TokenNo = p.TokenNo
  WHERE p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY LEFT(p.DPCode, 4), IFNULL(p.SubAccountNo, ''), c.TOCode, p.`date` ORDER BY tocode, mhcode, sano, p.`date`;
END //
DELIMITER ;
