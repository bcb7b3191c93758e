DROP PROCEDURE IF EXISTS GetTotvouchers;
DELIMITER //
CREATE PROCEDURE GetTotvouchers(IN `@mhcode` CHAR(4), IN `@dt` CHAR(10))
BEGIN
  -- Bills keyed under the major head on the day (dd/MM/yyyy).
  SELECT CAST(COUNT(*) AS SIGNED) AS totvoucher FROM P1
  WHERE LEFT(DPCode, 4) = `@mhcode` AND DATE(InputDate) = STR_TO_DATE(`@dt`, '%d/%m/%Y');
END //
DELIMITER ;
