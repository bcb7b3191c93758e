DROP PROCEDURE IF EXISTS GetChequeDetailsForRevalidation;
DELIMITER //
CREATE PROCEDURE GetChequeDetailsForRevalidation(`@ChequeNo` VARCHAR(10), `@ChequeYear` SMALLINT, `@TOCode` VARCHAR(4))
BEGIN
  -- the printed cheque's bills (a DDO cheque may hold several)
  SELECT TokenNo, MemberName AS ToWhom, DOCode, ChequeDate, Amount AS ChequeAmount FROM ChequeInd
  WHERE ChequeNo = `@ChequeNo` AND YEAR(ChequeDate) = `@ChequeYear` AND TOCode = `@TOCode` AND ChequePrinted = 1
  ORDER BY TokenNo;
END //
DELIMITER ;
