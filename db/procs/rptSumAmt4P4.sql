DROP PROCEDURE IF EXISTS rptSumAmt4P4;
DELIMITER //
CREATE PROCEDURE rptSumAmt4P4(IN `@TokenNo` BIGINT)
BEGIN
  -- The other receipts (P4, CR/OR) of a bill.
  SET @__ret = (SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM P4 WHERE TokenNo = `@TokenNo`);
END //
DELIMITER ;
