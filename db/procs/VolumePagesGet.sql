DROP PROCEDURE IF EXISTS VolumePagesGet;
DELIMITER //
CREATE PROCEDURE VolumePagesGet(`@BillType` VARCHAR(6), `@DPCode` VARCHAR(15))
BEGIN
  SELECT VolumeDesc, FormUrl FROM VolumePages
  WHERE BillType IN (`@BillType`, CONCAT(LEFT(`@BillType`, 2), '0000'), '000000') AND (DPCode IS NULL OR DPCode = `@DPCode`)
  ORDER BY SlNo;
END //
DELIMITER ;
