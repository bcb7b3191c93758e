DROP PROCEDURE IF EXISTS XMLDetails;
DELIMITER //
CREATE PROCEDURE XMLDetails(`@FileName` VARCHAR(100), `@NoOfrecords` INT, `@StartChallNo` VARCHAR(50), `@EndChallNo` VARCHAR(50), `@SCDate` DATETIME)
BEGIN
  -- a file already uploaded adds no row
  INSERT IGNORE INTO XMLScrollFiles (FileName, NoOfrecords, StartChallNo, EndChallNo, SCDate, UploadDate)
  VALUES (`@FileName`, `@NoOfrecords`, `@StartChallNo`, `@EndChallNo`, `@SCDate`, NOW());
END //
DELIMITER ;
