DROP PROCEDURE IF EXISTS PayBillInputAMUpt;
DELIMITER //
CREATE PROCEDURE PayBillInputAMUpt(IN `@xmlData4P1P2` LONGTEXT, IN `@xmlData4P3` LONGTEXT, IN `@xmlData4P4` LONGTEXT)
BEGIN
  -- The AM token is keyed again in place of its earlier rows.
  CALL PayBillInputAMIns(`@xmlData4P3`, `@xmlData4P4`, `@xmlData4P1P2`, NULL);
END //
DELIMITER ;
