DROP PROCEDURE IF EXISTS ChequeDOCancel;
DELIMITER //
CREATE PROCEDURE ChequeDOCancel(`@TokenNo` BIGINT)
BEGIN
  -- the DDO cheque holding the bill loses its number for all its bills
  UPDATE ChequeDO d JOIN (SELECT DISTINCT DOChequeID FROM ChequeInd WHERE TokenNo = `@TokenNo` AND ChequeType = 'd') x
    ON x.DOChequeID = d.DOChequeID
  SET d.ChequeNo = NULL, d.ChequeDate = NULL, d.ChequePrinted = 0;
  UPDATE ChequeInd i JOIN ChequeDO d ON d.DOChequeID = i.DOChequeID AND d.ChequeNo IS NULL
  SET i.ChequeNo = NULL, i.ChequeAlpha = NULL, i.ChequeDate = NULL, i.ChequePrinted = 0
  WHERE i.ChequeNo IS NOT NULL;
END //
DELIMITER ;
