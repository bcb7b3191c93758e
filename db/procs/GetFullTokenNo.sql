DROP PROCEDURE IF EXISTS GetFullTokenNo;
DELIMITER //
CREATE PROCEDURE GetFullTokenNo(`@TOCode` VARCHAR(4))
BEGIN
  -- the office part of a full token: token year + this + 7-digit number
  SELECT TOCode FROM ControlMas WHERE TOCode = `@TOCode`;
END //
DELIMITER ;
