DROP PROCEDURE IF EXISTS TelephoneMasIns;
DELIMITER //
CREATE PROCEDURE TelephoneMasIns(`@DOCode` VARCHAR(5), `@OfficeCode` VARCHAR(20), `@OfficeName` VARCHAR(50), `@OfficeAdd1` VARCHAR(50), `@OfficeAdd2` VARCHAR(50), `@OfficeAdd3` VARCHAR(50), `@TelephoneNo` VARCHAR(10), `@MaxCalls` INT, `@MaxAmount` INT, `@Group_Ind` CHAR(1), `@Resi_Office_Cell` CHAR(1), `@No_of_telephones` INT, `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO TelephoneMas (DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, TelephoneNo, MaxCalls, MaxAmount, Group_Ind, Resi_Office_Cell, No_of_telephones, TOCode)
  VALUES (`@DOCode`, `@OfficeCode`, `@OfficeName`, `@OfficeAdd1`, `@OfficeAdd2`, `@OfficeAdd3`, `@TelephoneNo`, `@MaxCalls`, `@MaxAmount`,
    `@Group_Ind`, `@Resi_Office_Cell`, `@No_of_telephones`, `@TOCode`);
END //
DELIMITER ;
