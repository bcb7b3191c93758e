DROP PROCEDURE IF EXISTS GetOtherStatePension;
DELIMITER //
CREATE PROCEDURE GetOtherStatePension(IN `@date` DATETIME, IN `@stocode` VARCHAR(4))
BEGIN
  -- The day's other pension payments (nature S).
  SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) AS amt1 FROM P1 WHERE Nature = 'S' AND DATE(InputDate) = DATE(`@date`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`);
END //
DELIMITER ;
