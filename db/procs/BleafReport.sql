DROP PROCEDURE IF EXISTS BleafReport;
DELIMITER //
CREATE PROCEDURE BleafReport(IN `@RType` VARCHAR(8), IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Heads (P2, p4dpcode null) and CR/FA/OR deductions (P4, both codes the P4 code) of the period's bills of the
  -- sub-account, plan (10th head character J or above) or non-plan as asked; the page keeps the B-leaf ones.
  SELECT IFNULL(n.SANo, p.SRSANo) AS sano, IFNULL(n.SANo, p.SRSANo) AS rsano, p.Nature AS nature, d.DPCode AS p2dpcode,
    CAST(NULL AS CHAR) AS p4dpcode, d.Amt AS p2amt, CAST(NULL AS SIGNED) AS p4amt, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS Trdate,
    p.TokenNo, p.PaymentType, SUBSTRING(p.TokenNo, 5, 4) AS TOCode, CAST(IFNULL(p.Part, 1) AS CHAR) AS part, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.AMSign, '') = ''
    AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    AND IF(SUBSTRING(d.DPCode, 10, 1) < 'J', 'NP', 'P') = `@RType`
  UNION ALL
  SELECT IFNULL(n.SANo, p.SRSANo), IFNULL(n.SANo, p.SRSANo), p.Nature, d.DPCode, d.DPCode, d.Amt, d.Amt, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y'),
    p.TokenNo, p.PaymentType, SUBSTRING(p.TokenNo, 5, 4), CAST(IFNULL(p.Part, 1) AS CHAR), CAST(IFNULL(p.VoucherNo, '') AS CHAR)
  FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.AMSign, '') = ''
    AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    AND IF(SUBSTRING(d.DPCode, 10, 1) < 'J', 'NP', 'P') = `@RType`
  ORDER BY 4, 9;
END //
DELIMITER ;
