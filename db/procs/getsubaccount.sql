DROP PROCEDURE IF EXISTS getsubaccount;
DELIMITER //
CREATE PROCEDURE getsubaccount(IN `@srsa` VARCHAR(3))
BEGIN
  -- A sub-account number is known when a head is kept under it.
  SELECT SUBACCOUNT FROM SAMHCode WHERE SUBACCOUNT = `@srsa` LIMIT 1;
END //
DELIMITER ;
