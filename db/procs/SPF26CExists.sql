DROP PROCEDURE IF EXISTS SPF26CExists;
DELIMITER //
CREATE PROCEDURE SPF26CExists(IN `@DPCode` VARCHAR(11))
BEGIN
  -- A row when the head has special provident fund (SPF) deductions of sub-account 26C, none otherwise.
  SELECT 1 FROM RefP3 WHERE LEFT(DPCode, 11) = `@DPCode` AND RsaNo = '26C' LIMIT 1;
END //
DELIMITER ;
