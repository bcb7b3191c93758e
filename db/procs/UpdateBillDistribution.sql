DROP PROCEDURE IF EXISTS UpdateBillDistribution;
DELIMITER //
CREATE PROCEDURE UpdateBillDistribution(`@TokenNo` BIGINT, `@DPCode` VARCHAR(15), `@DOCode` VARCHAR(5), `@BillAmount` BIGINT,
  `@BillPresentedDate` DATE, `@DateReceive` DATETIME, `@BillStatus` INT)
BEGIN
  INSERT INTO BillDistribution (TokenNo, DPCode, DOCode, BillAmount, BillPresentedDate, DateReceive, BillStatus)
  VALUES (`@TokenNo`, `@DPCode`, `@DOCode`, `@BillAmount`, `@BillPresentedDate`, `@DateReceive`, `@BillStatus`)
  ON DUPLICATE KEY UPDATE DateReceive = VALUES(DateReceive), BillStatus = VALUES(BillStatus);
END //
DELIMITER ;
