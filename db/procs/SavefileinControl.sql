DROP PROCEDURE IF EXISTS SavefileinControl;
DELIMITER //
CREATE PROCEDURE SavefileinControl(`@TOCode` VARCHAR(4), `@dtbatch` VARCHAR(50))
BEGIN
  INSERT INTO FtpUploadFiles (TOCode, FileName, UploadedOn) VALUES (`@TOCode`, `@dtbatch`, NOW());
END //
DELIMITER ;
