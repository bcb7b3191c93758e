DROP PROCEDURE IF EXISTS GetNatureRefP2;
DELIMITER //
CREATE PROCEDURE GetNatureRefP2(IN `@Code` VARCHAR(7), IN `@Nature` VARCHAR(75))
BEGIN
  -- Detailed heads by nature ('' matches all).
  SELECT CODE, NATR FROM RefP2 WHERE (`@Code` = '' OR CODE = `@Code`) AND (`@Nature` = '' OR NATR = `@Nature`);
END //
DELIMITER ;
