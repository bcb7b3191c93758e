DROP PROCEDURE IF EXISTS TelephoneMasCheck;
DELIMITER //
CREATE PROCEDURE TelephoneMasCheck(`@docode` VARCHAR(5), `@officecode` VARCHAR(20), `@TOCode` VARCHAR(4))
BEGIN
  SELECT OfficeName AS Officename, OfficeAdd1, OfficeAdd2, OfficeAdd3, TelephoneNo AS telephoneNo, MaxCalls AS Maxcalls, MaxAmount,
    Group_Ind AS group_ind, Resi_Office_Cell, No_of_telephones
  FROM TelephoneMas WHERE DOCode = `@docode` AND OfficeCode = `@officecode` AND TOCode = `@TOCode`;
END //
DELIMITER ;
