DROP PROCEDURE IF EXISTS ChequeIssueExists;
DELIMITER //
CREATE PROCEDURE ChequeIssueExists(`@ChequeFrNo` VARCHAR(10), `@ChequeToNo` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  -- cheques of the range already delivered
  SELECT TokenNo, ChequeNo, ChqDyDate FROM ChequeInd
  WHERE TOCode = `@TOCode` AND ChqDyDate IS NOT NULL AND CAST(ChequeNo AS UNSIGNED) BETWEEN CAST(`@ChequeFrNo` AS UNSIGNED) AND CAST(`@ChequeToNo` AS UNSIGNED);
END //
DELIMITER ;
