DROP PROCEDURE IF EXISTS GetRefdprDPCode;
DELIMITER //
CREATE PROCEDURE GetRefdprDPCode(IN `@MHCode` VARCHAR(4))
BEGIN
  -- 'REC' for a receipt major head whose codes are chosen from a list (RecDPCode), else a head of account under it
  IF EXISTS(SELECT 1 FROM RecDPCode WHERE MHCode = `@MHCode`) THEN
    SELECT 'REC';
  ELSE
    CALL GetRefdppDPCode(`@MHCode`);
  END IF;
END //
DELIMITER ;
