DROP PROCEDURE IF EXISTS GetMChitta;
DELIMITER //
CREATE PROCEDURE GetMChitta(IN `@mhcode` VARCHAR(4), IN `@Fromdate` VARCHAR(10), IN `@Todate` VARCHAR(10))
BEGIN
  -- The period's receipts of a major head by head (BudSub).
  SELECT LEFT(IFNULL(b.`DESC`, LEFT(R2.DPCode, 11)), 12) AS `desc`, CAST(SUM(R2.Amount) AS SIGNED) AS amount
  FROM R1 JOIN R2 ON R2.ChallanNo = R1.ChallanNo LEFT JOIN BudSub b ON b.MHCODE = LEFT(R2.DPCode, 11)
  WHERE LEFT(R2.DPCode, 4) = `@mhcode` AND R1.`date` BETWEEN STR_TO_DATE(`@Fromdate`, '%d/%m/%Y') AND STR_TO_DATE(`@Todate`, '%d/%m/%Y')
  GROUP BY LEFT(R2.DPCode, 11), b.`DESC` ORDER BY LEFT(R2.DPCode, 11);
END //
DELIMITER ;
