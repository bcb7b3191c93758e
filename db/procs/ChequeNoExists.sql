DROP PROCEDURE IF EXISTS ChequeNoExists;
DELIMITER //
CREATE PROCEDURE ChequeNoExists(`@ChequeNo` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  SELECT TokenNo AS tokenno, MemberName AS towhom FROM ChequeInd
  WHERE ChequeNo = `@ChequeNo` AND TOCode = `@TOCode` ORDER BY TokenNo LIMIT 1;
END //
DELIMITER ;
