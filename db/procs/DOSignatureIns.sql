DROP PROCEDURE IF EXISTS DOSignatureIns;
DELIMITER //
CREATE PROCEDURE DOSignatureIns(`@DOCode` VARCHAR(5), `@DOSignature` LONGBLOB, `@ImageType` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO DOSignatureMas (DOCode, TOCode, DOSignature, imageType) VALUES (`@DOCode`, `@TOCode`, `@DOSignature`, `@ImageType`);
END //
DELIMITER ;
