DROP PROCEDURE IF EXISTS TelephoneMasUptnew;
DELIMITER //
CREATE PROCEDURE TelephoneMasUptnew(`@DOCode` VARCHAR(5), `@OfficeCode` VARCHAR(20), `@OfficeName` VARCHAR(50), `@OfficeAdd1` VARCHAR(50), `@OfficeAdd2` VARCHAR(50), `@OfficeAdd3` VARCHAR(50), `@TelephoneNo` VARCHAR(10), `@MaxCalls` INT, `@MaxAmount` INT, `@Group_Ind` CHAR(1), `@Resi_Office_Cell` CHAR(1), `@No_of_telephones` INT, `@TOCode` VARCHAR(4))
BEGIN
  UPDATE TelephoneMas SET OfficeName = `@OfficeName`, OfficeAdd1 = `@OfficeAdd1`, OfficeAdd2 = `@OfficeAdd2`, OfficeAdd3 = `@OfficeAdd3`,
    TelephoneNo = `@TelephoneNo`, MaxCalls = `@MaxCalls`, MaxAmount = `@MaxAmount`, Group_Ind = `@Group_Ind`, Resi_Office_Cell = `@Resi_Office_Cell`,
    No_of_telephones = `@No_of_telephones`
  WHERE DOCode = `@DOCode` AND OfficeCode = `@OfficeCode` AND TOCode = `@TOCode`;
END //
DELIMITER ;
