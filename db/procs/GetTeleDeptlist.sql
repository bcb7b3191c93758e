DROP PROCEDURE IF EXISTS GetTeleDeptlist;
DELIMITER //
CREATE PROCEDURE GetTeleDeptlist(IN `@DOCode` VARCHAR(5), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The DO's offices with a telephone connection, shown as "office-telephone number".
  SELECT OfficeCode, CONCAT(OfficeName, '-', TelephoneNo) AS OfficeName FROM TelephoneMas
  WHERE DOCode = `@DOCode` AND TOCode = `@TOCode` ORDER BY OfficeName;
END //
DELIMITER ;
