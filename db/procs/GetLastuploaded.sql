DROP PROCEDURE IF EXISTS GetLastuploaded;
DELIMITER //
CREATE PROCEDURE GetLastuploaded(`@mnth` VARCHAR(2), `@yr` VARCHAR(4))
BEGIN
  SELECT TOCode, FileName, DATE_FORMAT(UploadedOn, '%d/%m/%Y %H:%i') AS UploadedOn FROM FtpUploadFiles
  WHERE MONTH(UploadedOn) = `@mnth` AND YEAR(UploadedOn) = `@yr` ORDER BY UploadedOn;
END //
DELIMITER ;
