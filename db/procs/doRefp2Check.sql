DROP PROCEDURE IF EXISTS doRefp2Check;
DELIMITER //
CREATE PROCEDURE doRefp2Check(IN `@NATR` VARCHAR(1), IN `@DHCode` VARCHAR(3))
BEGIN
  -- 1 when the detailed head is allowed for the bill nature (RefP2), returned as the procedure's value.
  SET @__ret = (SELECT COUNT(*) > 0 FROM RefP2 WHERE NATR = `@NATR` AND CODE = `@DHCode`);
END //
DELIMITER ;
