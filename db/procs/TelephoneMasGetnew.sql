DROP PROCEDURE IF EXISTS TelephoneMasGetnew;
DELIMITER //
CREATE PROCEDURE TelephoneMasGetnew(`@tocode` VARCHAR(5))
BEGIN
  SELECT DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, TelephoneNo, MaxCalls, MaxAmount, Group_Ind, Resi_Office_Cell, No_of_telephones, TOCode FROM TelephoneMas WHERE TOCode = `@tocode` ORDER BY DOCode, OfficeCode;
END //
DELIMITER ;
