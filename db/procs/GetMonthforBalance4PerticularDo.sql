DROP PROCEDURE IF EXISTS GetMonthforBalance4PerticularDo;
DELIMITER //
CREATE PROCEDURE GetMonthforBalance4PerticularDo(`@DPCode` VARCHAR(15), `@DOCode` VARCHAR(5), `@Month` TINYINT, `@Year` SMALLINT)
BEGIN
  SELECT `Month` AS MONTH, SUM(OpenBalance) AS TotalBalance FROM DDOOpeningBalance
  WHERE dpcode14 LIKE CONCAT(`@DPCode`, '%') AND DOCode = `@DOCode` AND `Month` = `@Month` AND `Year` = `@Year`
  GROUP BY `Month`;
END //
DELIMITER ;
