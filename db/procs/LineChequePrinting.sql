DROP PROCEDURE IF EXISTS LineChequePrinting;
DELIMITER //
CREATE PROCEDURE LineChequePrinting(`@TOCode` VARCHAR(4))
BEGIN
  -- numbered individual cheques not yet printed
  SELECT DOCode, TokenNo, IFNULL(MemberName, '') AS ToWhom, DATE_FORMAT(ChequeDate, '%d/%m/%Y') AS ChequeDate, Amount,
    MemberNo, ChequeNo
  FROM ChequeInd
  WHERE TOCode = `@TOCode` AND ChequeType <> 'd' AND ChequeNo IS NOT NULL AND ChequePrinted = 0
  ORDER BY CAST(ChequeNo AS UNSIGNED);
END //
DELIMITER ;
