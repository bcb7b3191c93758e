DROP PROCEDURE IF EXISTS ChequeUpd;
DELIMITER //
CREATE PROCEDURE ChequeUpd(`@TokenNo` BIGINT)
BEGIN
  UPDATE ChequeInd SET ChequePrinted = 1 WHERE TokenNo = `@TokenNo` AND ChequeType <> 'd' AND ChequeNo IS NOT NULL;
END //
DELIMITER ;
