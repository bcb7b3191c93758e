DROP PROCEDURE IF EXISTS MGetLOPandDeduAmtforReconc;
DELIMITER //
CREATE PROCEDURE MGetLOPandDeduAmtforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- List of payments: gross and deductions of the period's bills; the deductions credited by transfer to 7610/8011 (neednot) and to 8009 (neednot8009).
  SELECT CAST(IFNULL(SUM(IF(p.AMSign = '-', -1, 1) * p.GPay), 0) AS SIGNED) AS gpay, CAST(IFNULL(SUM(IF(p.AMSign = '-', -1, 1) * p.Deduction), 0) AS SIGNED) AS deduction,
    (SELECT CAST(IFNULL(SUM(IF(p.AMSign = '-', -1, 1) * d.Amt), 0) AS SIGNED) FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE LEFT(d.DPCode, 4) IN ('7610', '8011') AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) AS neednot,
    (SELECT CAST(IFNULL(SUM(IF(p.AMSign = '-', -1, 1) * d.Amt), 0) AS SIGNED) FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE LEFT(d.DPCode, 4) = '8009' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) AS neednot8009
  FROM P1 p WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;
