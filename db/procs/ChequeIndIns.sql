DROP PROCEDURE IF EXISTS ChequeIndIns;
DELIMITER //
CREATE PROCEDURE ChequeIndIns(`@TokenNo` BIGINT, `@MemberNo` INT, `@MemberName` VARCHAR(150), `@amount` BIGINT, `@docode` VARCHAR(5), `@chequetype` VARCHAR(8), `@Indcode` VARCHAR(10))
BEGIN
  INSERT INTO ChequeInd (TokenNo, ChequeType, MemberNo, MemberName, Amount, DOCode, IndCode, TOCode)
  SELECT `@TokenNo`, `@chequetype`, `@MemberNo`, `@MemberName`, `@amount`, `@docode`, NULLIF(`@Indcode`, ''), TOCode
  FROM CounterStage WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
