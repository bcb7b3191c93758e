DROP PROCEDURE IF EXISTS GetChequeIssueDetails;
DELIMITER //
CREATE PROCEDURE GetChequeIssueDetails(`@TokenNo` BIGINT)
BEGIN
  -- printed cheques of the bill not yet delivered
  SELECT TokenNo, ChequeNo, ChequeDate, Amount FROM ChequeInd
  WHERE TokenNo = `@TokenNo` AND ChequePrinted = 1 AND ChqDyDate IS NULL;
END //
DELIMITER ;
