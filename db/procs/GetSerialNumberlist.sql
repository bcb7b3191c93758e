DROP PROCEDURE IF EXISTS GetSerialNumberlist;
DELIMITER //
CREATE PROCEDURE GetSerialNumberlist(IN `@DOCode` VARCHAR(50))
BEGIN
  SELECT SerialNo FROM SerialNumber WHERE DOCode = `@DOCode` AND IFNULL(Flag, 'N') <> 'Y' ORDER BY SerialNo;
END //
DELIMITER ;
