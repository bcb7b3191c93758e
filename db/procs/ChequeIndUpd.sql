DROP PROCEDURE IF EXISTS ChequeIndUpd;
DELIMITER //
CREATE PROCEDURE ChequeIndUpd(`@TokenNo` BIGINT, `@MemberNo` INT, `@MemberName` VARCHAR(150), `@amount` BIGINT, `@docode` VARCHAR(5), `@chequetype` VARCHAR(8), `@Indcode` VARCHAR(10))
BEGIN
  UPDATE ChequeInd SET MemberName = `@MemberName`, Amount = `@amount`, DOCode = `@docode`,
    IndCode = IFNULL(NULLIF(`@Indcode`, ''), IndCode)
  WHERE TokenNo = `@TokenNo` AND MemberNo = `@MemberNo` AND ChequeType = `@chequetype`;
END //
DELIMITER ;
