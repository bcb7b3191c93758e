DROP PROCEDURE IF EXISTS ChequeDoIns;
DELIMITER //
CREATE PROCEDURE ChequeDoIns()
BEGIN
  -- gathers the entered DDO cheques of passed bills into one cheque per DDO, still to be numbered
  UPDATE ChequeInd i JOIN ChequeDO d ON d.TOCode = i.TOCode AND d.DOCode = i.DOCode AND d.ChequeNo IS NULL
  SET i.DOChequeID = d.DOChequeID
  WHERE i.ChequeType = 'd' AND i.DOChequeID IS NULL AND i.ChequeNo IS NULL
    AND i.TokenNo IN (SELECT TokenNo FROM CounterStage WHERE BillStatus = 12);
  INSERT INTO ChequeDO (TOCode, DOCode)
  SELECT DISTINCT i.TOCode, i.DOCode FROM ChequeInd i
  WHERE i.ChequeType = 'd' AND i.DOChequeID IS NULL AND i.ChequeNo IS NULL
    AND i.TokenNo IN (SELECT TokenNo FROM CounterStage WHERE BillStatus = 12);
  UPDATE ChequeInd i JOIN ChequeDO d ON d.TOCode = i.TOCode AND d.DOCode = i.DOCode AND d.ChequeNo IS NULL
  SET i.DOChequeID = d.DOChequeID
  WHERE i.ChequeType = 'd' AND i.DOChequeID IS NULL AND i.ChequeNo IS NULL
    AND i.TokenNo IN (SELECT TokenNo FROM CounterStage WHERE BillStatus = 12);
  UPDATE ChequeDO d SET
    Amount = (SELECT SUM(i.Amount) FROM ChequeInd i WHERE i.DOChequeID = d.DOChequeID),
    NoofTokens = (SELECT COUNT(DISTINCT i.TokenNo) FROM ChequeInd i WHERE i.DOChequeID = d.DOChequeID)
  WHERE d.ChequeNo IS NULL;
END //
DELIMITER ;
