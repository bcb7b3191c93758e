DROP PROCEDURE IF EXISTS GetLOPandDeduAmtforReconc;
DELIMITER //
CREATE PROCEDURE GetLOPandDeduAmtforReconc(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- List-of-payments gross and deduction of the period's ordinary bills, and the net of bills not to be paid (payment type N).
  SELECT CAST(IFNULL(SUM(p.GPay), 0) AS SIGNED) AS gpay, CAST(IFNULL(SUM(p.Deduction), 0) AS SIGNED) AS deduction,
    CAST(IFNULL(SUM(IF(p.PaymentType = 'N', p.NPay, 0)), 0) AS SIGNED) AS neednot FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(p.AMSign, '') = '';
END //
DELIMITER ;
