DROP PROCEDURE IF EXISTS VendorMasterGet;
DELIMITER //
CREATE PROCEDURE VendorMasterGet()
BEGIN
  SELECT code, name, address1, address2, address3, city, pincode FROM VendorMaster ORDER BY code;
END //
DELIMITER ;
