DROP PROCEDURE IF EXISTS GetMHCODE;
DELIMITER //
CREATE PROCEDURE GetMHCODE(IN `@Mhcode` VARCHAR(3))
BEGIN
  -- A row when the sub-account number is one of the deduction heads' (RefP3).
  SELECT DPCode, RsaNo FROM RefP3 WHERE RsaNo = `@Mhcode`;
END //
DELIMITER ;
