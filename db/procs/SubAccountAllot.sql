DROP PROCEDURE IF EXISTS SubAccountAllot;
DELIMITER //
CREATE PROCEDURE SubAccountAllot(IN `@sdpcode` VARCHAR(15))
BEGIN
  -- Sub-accounts whose head is a prefix of the DP code, longest head first.
  SELECT SUBACCOUNT, MHCODE AS mhcode FROM SAMHCode WHERE `@sdpcode` LIKE CONCAT(MHCODE, '%') ORDER BY LENGTH(MHCODE) DESC, SUBACCOUNT;
END //
DELIMITER ;
