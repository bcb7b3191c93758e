DROP PROCEDURE IF EXISTS rptPart2Amt;
DELIMITER //
CREATE PROCEDURE rptPart2Amt(IN `@TokenNo` BIGINT, IN `@dateTr` DATETIME)
BEGIN
  -- The part-2 amount of a bill's pay break-up.
  SET @__ret = (SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM P2 WHERE TokenNo = `@TokenNo` AND Part = '2');
END //
DELIMITER ;
