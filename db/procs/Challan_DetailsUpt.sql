DROP PROCEDURE IF EXISTS Challan_DetailsUpt;
DELIMITER //
CREATE PROCEDURE Challan_DetailsUpt(`@ChallanYear` SMALLINT, `@LastChallanNo` BIGINT, `@STOCode` VARCHAR(4), `@LastTokenNo` BIGINT)
BEGIN
  UPDATE Challan_Details SET ChallanYear = `@ChallanYear`, LastChallanNo = `@LastChallanNo`, LastTokenNo = `@LastTokenNo` WHERE STOCode = `@STOCode`;
END //
DELIMITER ;
