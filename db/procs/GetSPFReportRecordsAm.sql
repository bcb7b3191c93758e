DROP PROCEDURE IF EXISTS GetSPFReportRecordsAm;
DELIMITER //
CREATE PROCEDURE GetSPFReportRecordsAm(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Receipts of the period to head 8009 per sub-account, one column per fund (minor head 101-108).
  SELECT SANO, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '101', amt, 0)) AS SIGNED) AS `GPF`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '102', amt, 0)) AS SIGNED) AS `TPF/ATEC`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '103', amt, 0)) AS SIGNED) AS `AISPF`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '104', amt, 0)) AS SIGNED) AS `TPF-AID`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '105', amt, 0)) AS SIGNED) AS `TPF-MUNI`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '106', amt, 0)) AS SIGNED) AS `TPF-PUNC`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '107', amt, 0)) AS SIGNED) AS `TPF-ACOL`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '108', amt, 0)) AS SIGNED) AS `NMP-GPF` FROM (SELECT IFNULL(d.SANo, '') AS SANO, d.DPCode, IF(p.AMSign = '-', -1, 1) * d.Amt AS amt FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE d.DPCode LIKE '8009%' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL SELECT IFNULL(r.SANo, ''), d.DPCode, IF(r.AMSign = '-', -1, 1) * d.Amount FROM R2 d JOIN R1 r ON r.ChallanNo = d.ChallanNo WHERE d.DPCode LIKE '8009%' AND r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t GROUP BY SANO ORDER BY SANO;
END //
DELIMITER ;
