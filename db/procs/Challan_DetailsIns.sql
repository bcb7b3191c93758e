DROP PROCEDURE IF EXISTS Challan_DetailsIns;
DELIMITER //
CREATE PROCEDURE Challan_DetailsIns(`@ChallanYear` SMALLINT, `@LastChallanNo` BIGINT, `@STOCode` VARCHAR(4), `@LastTokenNo` BIGINT)
BEGIN
  INSERT IGNORE INTO Challan_Details (STOCode, ChallanYear, LastChallanNo, LastTokenNo) VALUES (`@STOCode`, `@ChallanYear`, `@LastChallanNo`, `@LastTokenNo`);
END //
DELIMITER ;
