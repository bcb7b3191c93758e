DROP PROCEDURE IF EXISTS LtcAdvBillEmpFamDel;
DELIMITER //
CREATE PROCEDURE LtcAdvBillEmpFamDel(IN `@TokenNo` BIGINT, IN `@MemberNo` INT)
BEGIN
  DELETE FROM LtcAdvBillEmpFam WHERE TokenNo = `@TokenNo` AND MemberNo = `@MemberNo`;
END //
DELIMITER ;
