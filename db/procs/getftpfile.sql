DROP PROCEDURE IF EXISTS getftpfile;
DELIMITER //
CREATE PROCEDURE getftpfile(`@dtbatch` VARCHAR(50))
BEGIN
  SELECT FileName FROM FtpUploadFiles WHERE FileName = `@dtbatch`;
END //
DELIMITER ;
