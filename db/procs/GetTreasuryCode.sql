DROP PROCEDURE IF EXISTS GetTreasuryCode;
DELIMITER //
CREATE PROCEDURE GetTreasuryCode(IN `@TOCode` VARCHAR(4))
BEGIN
  -- The office's treasury and the sub-treasuries of its district (same first two digits).
  SELECT StoCode, StoName FROM StoMas WHERE LEFT(StoCode, 2) = LEFT(`@TOCode`, 2) ORDER BY StoCode;
END //
DELIMITER ;
