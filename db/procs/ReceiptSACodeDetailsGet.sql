DROP PROCEDURE IF EXISTS ReceiptSACodeDetailsGet;
DELIMITER //
CREATE PROCEDURE ReceiptSACodeDetailsGet(IN `@SANo` VARCHAR(3))
BEGIN
  -- the sub-account's (SR) code
  SELECT DPCode FROM RefP3 WHERE RsaNo = `@SANo`;
END //
DELIMITER ;
