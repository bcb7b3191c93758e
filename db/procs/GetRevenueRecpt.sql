DROP PROCEDURE IF EXISTS GetRevenueRecpt;
DELIMITER //
CREATE PROCEDURE GetRevenueRecpt(IN `@mhcode` CHAR(4), IN `@Fromdate` CHAR(10), IN `@Todate` CHAR(10))
BEGIN
  -- Receipts (R2) into the head in the period (dates MM/dd/yyyy).
  SELECT CAST(IFNULL(SUM(R2.Amount), 0) AS SIGNED) AS total FROM R2 JOIN R1 ON R1.ChallanNo = R2.ChallanNo
  WHERE LEFT(R2.DPCode, 4) = `@mhcode` AND DATE(R1.InputDate) BETWEEN STR_TO_DATE(`@Fromdate`, '%m/%d/%Y') AND STR_TO_DATE(`@Todate`, '%m/%d/%Y');
END //
DELIMITER ;
