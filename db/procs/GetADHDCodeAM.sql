DROP PROCEDURE IF EXISTS GetADHDCodeAM;
DELIMITER //
CREATE PROCEDURE GetADHDCodeAM(IN `@dpcode` VARCHAR(20))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL GetADHDCode(`@dpcode`);
END //
DELIMITER ;
