DROP PROCEDURE IF EXISTS GetRefdprMajhDesc;
DELIMITER //
CREATE PROCEDURE GetRefdprMajhDesc(IN `@majh` VARCHAR(4))
BEGIN
  -- A receipt major head's description.
  CALL GetRefdppMajhDesc(`@majh`);
END //
DELIMITER ;
