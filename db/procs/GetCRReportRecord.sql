DROP PROCEDURE IF EXISTS GetCRReportRecord;
DELIMITER //
CREATE PROCEDURE GetCRReportRecord(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's cash-recovery rows of the sub-account, one per head of a bill (P4 nature C) or CR challan (R4),
  -- by DP code and token/challan; am "1" = ordinary entry, else an AM entry with its sign.
  SELECT * FROM (
    SELECT d.DPCode, d.Amt AS Amount, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS TrDate, IFNULL(p.chequeno, '') AS Voucherno,
      IF(IFNULL(p.AMSign, '') = '', '1', '0') AS am, IFNULL(p.AMSign, '') AS amsign, CAST(p.TokenNo AS CHAR) AS lcno,
      SUBSTRING(p.TokenNo, 5, 4) AS stocode
    FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = d.TokenNo
    WHERE d.Nature = 'C' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(NULLIF(d.SubAccountNo, ''), IFNULL(n.SANo, p.SRSANo)) = `@SANo`
      AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL
    SELECT d.DPCode, d.Amount, DATE_FORMAT(r.`date`, '%d/%m/%Y'), '', IF(IFNULL(r.AMSign, '') = '', '1', '0'), IFNULL(r.AMSign, ''),
      CAST(r.ChallanNo AS CHAR), r.TOCode
    FROM R4 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
    WHERE r.Nature = 'C' AND r.TOCode = `@TOCode` AND IFNULL(NULLIF(r.SANo, ''), r.SubAccountNo) = `@SANo`
      AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t
  ORDER BY DPCode, lcno;
END //
DELIMITER ;
