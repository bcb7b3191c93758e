DROP PROCEDURE IF EXISTS GetP1Recordstoupdate;
DELIMITER //
CREATE PROCEDURE GetP1Recordstoupdate(IN `@TokenNo` BIGINT)
BEGIN
  SELECT DPCode, NPay AS amount, DOCode, CVno AS chequeno, Nature AS nature, PaymentType FROM P1 WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
