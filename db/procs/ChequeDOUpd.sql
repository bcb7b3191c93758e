DROP PROCEDURE IF EXISTS ChequeDOUpd;
DELIMITER //
CREATE PROCEDURE ChequeDOUpd(`@DOCode` VARCHAR(5), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE ChequeInd i JOIN ChequeDO d ON d.DOChequeID = i.DOChequeID
  SET i.ChequePrinted = 1
  WHERE d.DOCode = `@DOCode` AND d.TOCode = `@TOCode` AND d.ChequeNo IS NOT NULL AND d.ChequePrinted = 0;
  UPDATE ChequeDO SET ChequePrinted = 1
  WHERE DOCode = `@DOCode` AND TOCode = `@TOCode` AND ChequeNo IS NOT NULL AND ChequePrinted = 0;
END //
DELIMITER ;
