DROP PROCEDURE IF EXISTS Getfileinfo;
DELIMITER //
CREATE PROCEDURE Getfileinfo(`@TOCode` VARCHAR(4))
BEGIN
  SELECT FileName, DATE_FORMAT(UploadedOn, '%d/%m/%Y %H:%i') AS UploadedOn FROM FtpUploadFiles WHERE TOCode = `@TOCode` ORDER BY UploadedOn DESC;
END //
DELIMITER ;
