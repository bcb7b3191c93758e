DROP PROCEDURE IF EXISTS DOSignatureUpt;
DELIMITER //
CREATE PROCEDURE DOSignatureUpt(`@DOCode` VARCHAR(5), `@DOSignature` LONGBLOB, `@ImageType` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  -- the replaced signature is kept in the history, then the new one takes its place
  INSERT INTO DOSignatureHist (DOCode, TOCode, DOSignature, imageType, ReplacedOn)
  SELECT DOCode, TOCode, DOSignature, imageType, NOW() FROM DOSignatureMas WHERE DOCode = `@DOCode` AND TOCode = `@TOCode`;
  UPDATE DOSignatureMas SET DOSignature = `@DOSignature`, imageType = `@ImageType` WHERE DOCode = `@DOCode` AND TOCode = `@TOCode`;
END //
DELIMITER ;
