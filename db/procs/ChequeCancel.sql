DROP PROCEDURE IF EXISTS ChequeCancel;
DELIMITER //
CREATE PROCEDURE ChequeCancel(`@TokenNo` BIGINT)
BEGIN
  -- the bill's cheques lose their numbers and wait to be numbered and printed again
  UPDATE ChequeInd SET ChequeNo = NULL, ChequeAlpha = NULL, ChequeDate = NULL, ChequePrinted = 0
  WHERE TokenNo = `@TokenNo` AND ChequeType <> 'd';
END //
DELIMITER ;
