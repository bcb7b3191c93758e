DROP PROCEDURE IF EXISTS UpdateChqName;
DELIMITER //
CREATE PROCEDURE UpdateChqName(`@ChequeNo` VARCHAR(10), `@Nname` VARCHAR(150), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE ChequeInd SET MemberName = `@Nname` WHERE ChequeNo = `@ChequeNo` AND TOCode = `@TOCode`;
END //
DELIMITER ;
