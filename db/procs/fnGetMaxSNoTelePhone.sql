DROP PROCEDURE IF EXISTS fnGetMaxSNoTelePhone;
DELIMITER //
CREATE PROCEDURE fnGetMaxSNoTelePhone(`@docode` VARCHAR(5), `@TOCode` VARCHAR(4))
BEGIN
  -- the next office serial of the DO among its telephones
  SET @__ret = (SELECT IFNULL(MAX(CAST(OfficeCode AS UNSIGNED)), 0) + 1 FROM TelephoneMas WHERE DOCode = `@docode` AND TOCode = `@TOCode`);
END //
DELIMITER ;
