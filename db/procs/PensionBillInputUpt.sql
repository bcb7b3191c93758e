DROP PROCEDURE IF EXISTS PensionBillInputUpt;
DELIMITER //
CREATE PROCEDURE PensionBillInputUpt(IN `@xmlData4P1P2` LONGTEXT, IN `@xmlData4P3` LONGTEXT, IN `@xmlData4P4` LONGTEXT)
BEGIN
  -- Same XML as PayBillInputIns, which replaces the token's keyed rows.
  CALL PayBillInputIns(`@xmlData4P1P2`, `@xmlData4P3`, `@xmlData4P4`);
END //
DELIMITER ;
