DROP PROCEDURE IF EXISTS VendorMasterUpt;
DELIMITER //
CREATE PROCEDURE VendorMasterUpt(`@code` DECIMAL(8,0), `@name` VARCHAR(50), `@address1` VARCHAR(50), `@address2` VARCHAR(50), `@address3` VARCHAR(50), `@city` VARCHAR(50), `@pincode` CHAR(6))
BEGIN
  UPDATE VendorMaster SET name = `@name`, address1 = `@address1`, address2 = `@address2`, address3 = `@address3`, city = `@city`, pincode = `@pincode` WHERE code = `@code`;
END //
DELIMITER ;
