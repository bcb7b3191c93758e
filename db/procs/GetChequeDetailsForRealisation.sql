DROP PROCEDURE IF EXISTS GetChequeDetailsForRealisation;
DELIMITER //
CREATE PROCEDURE GetChequeDetailsForRealisation(`@ChequeNo` VARCHAR(10), `@ChequeYear` SMALLINT, `@TOCode` VARCHAR(4))
BEGIN
  -- the delivered cheque's bills
  SELECT TokenNo, MemberName AS ToWhom, DOCode, Amount AS ChequeAmount, ChequeDate, ChqDyDate FROM ChequeInd
  WHERE ChequeNo = `@ChequeNo` AND YEAR(ChequeDate) = `@ChequeYear` AND TOCode = `@TOCode` AND ChqDyDate IS NOT NULL
  ORDER BY TokenNo;
END //
DELIMITER ;
