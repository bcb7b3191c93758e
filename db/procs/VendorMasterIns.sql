DROP PROCEDURE IF EXISTS VendorMasterIns;
DELIMITER //
CREATE PROCEDURE VendorMasterIns(`@code` DECIMAL(8,0), `@name` VARCHAR(50), `@address1` VARCHAR(50), `@address2` VARCHAR(50), `@address3` VARCHAR(50), `@city` VARCHAR(50), `@pincode` CHAR(6))
BEGIN
  INSERT INTO VendorMaster (code, name, address1, address2, address3, city, pincode) VALUES (`@code`, `@name`, `@address1`, `@address2`, `@address3`, `@city`, `@pincode`);
END //
DELIMITER ;
