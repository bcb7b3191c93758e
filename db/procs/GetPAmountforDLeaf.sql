DROP PROCEDURE IF EXISTS GetPAmountforDLeaf;
DELIMITER //
CREATE PROCEDURE GetPAmountforDLeaf(IN `@TokenNo` BIGINT, IN `@dpcode1` VARCHAR(3), IN `@dpcode2` VARCHAR(3), IN `@noofdpcode` INT, IN `@tablename` VARCHAR(2))
BEGIN
  -- Sum of a voucher's heads (P2) or deductions (P4) whose detail code (characters 12-14) is the first code, or the second when two are given.
  SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM (
    SELECT DPCode, Amt FROM P2 WHERE TokenNo = `@TokenNo` AND `@tablename` = 'P2'
    UNION ALL SELECT DPCode, Amt FROM P4 WHERE TokenNo = `@TokenNo` AND `@tablename` = 'P4') t
  WHERE SUBSTRING(DPCode, 12, 3) = `@dpcode1` OR (`@noofdpcode` > 1 AND SUBSTRING(DPCode, 12, 3) = `@dpcode2`);
END //
DELIMITER ;
