DROP PROCEDURE IF EXISTS LineChequeDOPrintingnew;
DELIMITER //
CREATE PROCEDURE LineChequeDOPrintingnew(`@TOCode` VARCHAR(4))
BEGIN
  -- numbered DDO cheques not yet printed: one cheque per DDO for all its bills
  SELECT d.DOCode, d.NoofTokens, IFNULL(MIN(i.MemberName), '') AS ToWhom, DATE_FORMAT(d.ChequeDate, '%d/%m/%Y') AS ChequeDate,
    d.Amount, MIN(m.CHEQUE2) AS Cheque2, MIN(i.TokenNo) AS TokenNo, d.ChequeNo
  FROM ChequeDO d JOIN ChequeInd i ON i.DOChequeID = d.DOChequeID
  LEFT JOIN DdoMas m ON m.DOCODE = d.DOCode AND m.TOCode = d.TOCode
  WHERE d.TOCode = `@TOCode` AND d.ChequeNo IS NOT NULL AND d.ChequePrinted = 0
  GROUP BY d.DOChequeID, d.DOCode, d.NoofTokens, d.ChequeDate, d.Amount, d.ChequeNo
  ORDER BY CAST(d.ChequeNo AS UNSIGNED);
END //
DELIMITER ;
