DROP PROCEDURE IF EXISTS GetAllCRAccountAM;
DELIMITER //
CREATE PROCEDURE GetAllCRAccountAM(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Cash recovered in the period per sub-account: CR rows of the bills keyed (P4 nature C, less for AM "-")
  -- and of the CR challans (R4 under R1 nature C).
  SELECT SANO, CAST(SUM(cr) AS SIGNED) AS cr FROM (
    SELECT IFNULL(NULLIF(d.SubAccountNo, ''), IFNULL(n.SANo, p.SRSANo)) AS SANO, IF(p.AMSign = '-', -d.Amt, d.Amt) AS cr
    FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = d.TokenNo
    WHERE d.Nature = 'C' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode`
      AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL
    SELECT IFNULL(NULLIF(r.SANo, ''), r.SubAccountNo), IF(r.AMSign = '-', -d.Amount, d.Amount)
    FROM R4 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
    WHERE r.Nature = 'C' AND r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t
  GROUP BY SANO ORDER BY SANO;
END //
DELIMITER ;
