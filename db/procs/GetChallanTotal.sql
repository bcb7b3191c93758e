DROP PROCEDURE IF EXISTS GetChallanTotal;
DELIMITER //
CREATE PROCEDURE GetChallanTotal(IN `@date` DATETIME, IN `@stocode` VARCHAR(4))
BEGIN
  SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) AS challantot FROM R1 WHERE DATE(InputDate) = DATE(`@date`) AND (`@stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@stocode`);
END //
DELIMITER ;
