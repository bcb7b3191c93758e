DROP PROCEDURE IF EXISTS AMCRDetailsInputUpt;
DELIMITER //
CREATE PROCEDURE AMCRDetailsInputUpt(IN `@xmlData4R1R4` LONGTEXT)
BEGIN
  -- The AM CR challan is entered again in place of its earlier rows.
  CALL AMCRDetailsInputDelete(CAST(ExtractValue(`@xmlData4R1R4`, '/root/@challanNo') AS SIGNED));
  CALL AMCRDetailsInputIns(`@xmlData4R1R4`, NULL);
END //
DELIMITER ;
