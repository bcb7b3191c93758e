DROP PROCEDURE IF EXISTS GetChequeIndDet;
DELIMITER //
CREATE PROCEDURE GetChequeIndDet(`@TokenNo` BIGINT, `@chequetype` VARCHAR(8))
BEGIN
  SELECT TokenNo, MemberNo, MemberName, Amount FROM ChequeInd
  WHERE TokenNo = `@TokenNo` AND ChequeType = `@chequetype` ORDER BY MemberNo;
END //
DELIMITER ;
