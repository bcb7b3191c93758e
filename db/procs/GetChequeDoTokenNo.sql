DROP PROCEDURE IF EXISTS GetChequeDoTokenNo;
DELIMITER //
CREATE PROCEDURE GetChequeDoTokenNo(`@TOCode` VARCHAR(4))
BEGIN
  SELECT DISTINCT i.TokenNo FROM ChequeInd i JOIN ChequeDO d ON d.DOChequeID = i.DOChequeID
  WHERE d.TOCode = `@TOCode` AND d.ChequeNo IS NOT NULL AND d.ChequePrinted = 0;
END //
DELIMITER ;
