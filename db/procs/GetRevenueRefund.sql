DROP PROCEDURE IF EXISTS GetRevenueRefund;
DELIMITER //
CREATE PROCEDURE GetRevenueRefund(IN `@mhcode` CHAR(4), IN `@Fromdate` CHAR(10), IN `@Todate` CHAR(10))
BEGIN
  -- Refund bills (nature U) of the head in the period.
  SELECT CAST(IFNULL(SUM(P2.Amt), 0) AS SIGNED) AS refund FROM P2 JOIN P1 ON P1.TokenNo = P2.TokenNo
  WHERE P1.Nature = 'U' AND LEFT(P2.DPCode, 4) = `@mhcode` AND DATE(P1.InputDate) BETWEEN STR_TO_DATE(`@Fromdate`, '%m/%d/%Y') AND STR_TO_DATE(`@Todate`, '%m/%d/%Y');
END //
DELIMITER ;
