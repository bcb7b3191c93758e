DROP PROCEDURE IF EXISTS TelephoneMasGetOnDDO;
DELIMITER //
CREATE PROCEDURE TelephoneMasGetOnDDO(`@TOCode` VARCHAR(5), `@DOCode` VARCHAR(5))
BEGIN
  SELECT DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, TelephoneNo, MaxCalls, MaxAmount, Group_Ind, Resi_Office_Cell, No_of_telephones, TOCode FROM TelephoneMas WHERE TOCode = `@TOCode` AND DOCode = `@DOCode` ORDER BY OfficeCode;
END //
DELIMITER ;
