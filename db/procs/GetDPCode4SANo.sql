DROP PROCEDURE IF EXISTS GetDPCode4SANo;
DELIMITER //
CREATE PROCEDURE GetDPCode4SANo(IN `@SANo` VARCHAR(3))
BEGIN
  -- DP code of the deduction head with this sub-account number, as the procedure's value.
  SET @__ret = (SELECT DPCode FROM RefP3 WHERE RsaNo = `@SANo` ORDER BY `Order` LIMIT 1);
END //
DELIMITER ;
