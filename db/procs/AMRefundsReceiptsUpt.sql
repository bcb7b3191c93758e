DROP PROCEDURE IF EXISTS AMRefundsReceiptsUpt;
DELIMITER //
CREATE PROCEDURE AMRefundsReceiptsUpt(IN `@xmlData4R1R2` LONGTEXT, IN `@xmlData4R3` LONGTEXT)
BEGIN
  -- The AM receipt challan is entered again in place of its earlier rows.
  CALL AMCRDetailsInputDelete(CAST(ExtractValue(`@xmlData4R1R2`, '/root/@challanNo') AS SIGNED));
  CALL AMRefundsReceiptsIns(`@xmlData4R1R2`, `@xmlData4R3`, NULL);
END //
DELIMITER ;
