DROP PROCEDURE IF EXISTS GetFullDepositNo;
DELIMITER //
CREATE PROCEDURE GetFullDepositNo()
BEGIN
  -- The leading part of the office's deposit numbers: token year and office code.
  SELECT CONCAT(TokenYear, TOCode) FROM ControlMas LIMIT 1;
END //
DELIMITER ;
