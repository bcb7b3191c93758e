DROP PROCEDURE IF EXISTS Get800976108011AmtforReconc;
DELIMITER //
CREATE PROCEDURE Get800976108011AmtforReconc(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Loan and deposit deductions (major heads 8009, 7610, 8011) of the period's ordinary bills.
  SELECT LEFT(d.DPCode, 4) AS mhcode, SUM(d.Amt) AS amt FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(p.AMSign, '') = '' AND LEFT(d.DPCode, 4) IN ('8009', '7610', '8011') GROUP BY 1;
END //
DELIMITER ;
