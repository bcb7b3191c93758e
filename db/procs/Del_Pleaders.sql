DROP PROCEDURE IF EXISTS Del_Pleaders;
DELIMITER //
CREATE PROCEDURE Del_Pleaders(`@CaseNo` CHAR(20), `@TokenNo` BIGINT, `@Subject` VARCHAR(50))
BEGIN
  DELETE FROM Pleaders WHERE CaseNo = `@CaseNo` AND TokenNo = `@TokenNo` AND Subject = `@Subject`;
END //
DELIMITER ;
