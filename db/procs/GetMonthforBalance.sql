DROP PROCEDURE IF EXISTS GetMonthforBalance;
DELIMITER //
CREATE PROCEDURE GetMonthforBalance(`@DPCode` VARCHAR(15), `@Month` TINYINT, `@Year` SMALLINT)
BEGIN
  -- the opening balance of the DP code for the month, all drawing officers together
  SELECT `Month` AS MONTH, SUM(OpenBalance) AS TotalBalance FROM DDOOpeningBalance
  WHERE dpcode14 LIKE CONCAT(`@DPCode`, '%') AND `Month` = `@Month` AND `Year` = `@Year`
  GROUP BY `Month`;
END //
DELIMITER ;
