DROP PROCEDURE IF EXISTS GetDPCodeforRefund_Receipt;
DELIMITER //
CREATE PROCEDURE GetDPCodeforRefund_Receipt(IN `@DPCode` VARCHAR(15), IN `@DepositType` VARCHAR(1))
BEGIN
  -- the code when it is a deposit head (major heads 8338-8782)
  SELECT `@DPCode` AS DPCode FROM DUAL WHERE LEFT(`@DPCode`, 4) BETWEEN '8338' AND '8782';
END //
DELIMITER ;
