DROP PROCEDURE IF EXISTS ChequeIndDel;
DELIMITER //
CREATE PROCEDURE ChequeIndDel(`@TokenNo` BIGINT, `@MemberNo` INT, `@chequetype` VARCHAR(8))
BEGIN
  DELETE FROM ChequeInd WHERE TokenNo = `@TokenNo` AND MemberNo = `@MemberNo` AND ChequeType = `@chequetype`;
END //
DELIMITER ;
