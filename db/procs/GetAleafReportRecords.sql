DROP PROCEDURE IF EXISTS GetAleafReportRecords;
DELIMITER //
CREATE PROCEDURE GetAleafReportRecords(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@Rtype` VARCHAR(3), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Pay heads (P2) of the period's pay bills of the sub-account, per voucher,
  -- plan (10th head character J or above) or non-plan as asked.
  SELECT d.DPCode, CAST(p.TokenNo AS CHAR) AS lcno, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS Vrno,
      DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS TrDate, SUBSTRING(p.TokenNo, 5, 4) AS Tocode,
      p.Nature AS nature, IFNULL(n.SANo, p.SRSANo) AS sano, d.Amt AS amt
    FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
    WHERE p.Nature = 'P' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.AMSign, '') = ''
      AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
      AND IF(SUBSTRING(d.DPCode, 10, 1) < 'J', 'NP', 'P') = `@Rtype`
  ORDER BY LEFT(d.DPCode, 11), p.TokenNo, d.DPCode;
END //
DELIMITER ;
