DROP PROCEDURE IF EXISTS sp_Cps_P3;
DELIMITER //
CREATE PROCEDURE sp_Cps_P3(IN `@TokenNo` BIGINT, IN `@Dpcode` CHAR(8))
BEGIN
  -- the deductions keyed for the bill under the given head
  SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) AS Amt FROM P3 WHERE TokenNo = `@TokenNo` AND DPCode LIKE CONCAT(TRIM(`@Dpcode`), '%');
END //
DELIMITER ;
