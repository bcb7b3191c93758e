DROP PROCEDURE IF EXISTS TelephoneMasDel;
DELIMITER //
CREATE PROCEDURE TelephoneMasDel(`@DOCODE` VARCHAR(5), `@officecode` VARCHAR(20), `@TOCode` VARCHAR(4))
BEGIN
  DELETE FROM TelephoneMas WHERE DOCode = `@DOCODE` AND OfficeCode = `@officecode` AND TOCode = `@TOCode`;
END //
DELIMITER ;
