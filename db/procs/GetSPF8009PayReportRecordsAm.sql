DROP PROCEDURE IF EXISTS GetSPF8009PayReportRecordsAm;
DELIMITER //
CREATE PROCEDURE GetSPF8009PayReportRecordsAm(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Payments of the period from head 8009 (state provident funds) per sub-account, one column per fund (minor head 101-107).
  SELECT SANO, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '101', amt, 0)) AS SIGNED) AS `GPF`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '102', amt, 0)) AS SIGNED) AS `TPF/ATEC`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '103', amt, 0)) AS SIGNED) AS `AISPF`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '104', amt, 0)) AS SIGNED) AS `TPF-AID`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '105', amt, 0)) AS SIGNED) AS `TPF-MUNI`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '106', amt, 0)) AS SIGNED) AS `TPF-PUNC`, CAST(SUM(IF(SUBSTRING(DPCode, 7, 3) = '107', amt, 0)) AS SIGNED) AS `TPF-ACOL` FROM (SELECT IFNULL(n.SANo, IFNULL(p.SRSANo, '')) AS SANO, p.DPCode, IF(p.AMSign = '-', -1, 1) * p.GPay AS amt FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE p.DPCode LIKE '8009%' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t GROUP BY SANO ORDER BY SANO;
END //
DELIMITER ;
