DROP PROCEDURE IF EXISTS GetDDOChequeIssueDetails;
DELIMITER //
CREATE PROCEDURE GetDDOChequeIssueDetails(`@DDOCode` VARCHAR(5))
BEGIN
  -- the DDO's printed cheques not yet delivered
  SELECT TokenNo, ChequeNo, DATE_FORMAT(ChequeDate, '%d/%m/%Y') AS ChequeDate, Amount, MemberName AS ToWhom FROM ChequeInd
  WHERE DOCode = `@DDOCode` AND ChequePrinted = 1 AND ChqDyDate IS NULL
  ORDER BY TokenNo, ChequeNo;
END //
DELIMITER ;
