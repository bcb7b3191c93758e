DROP PROCEDURE IF EXISTS SubAccountAllotAM;
DELIMITER //
CREATE PROCEDURE SubAccountAllotAM(IN `@sdpcode` VARCHAR(15))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL SubAccountAllot(`@sdpcode`);
END //
DELIMITER ;
