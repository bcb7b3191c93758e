DROP PROCEDURE IF EXISTS AdjustmentGet;
DELIMITER //
CREATE PROCEDURE AdjustmentGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount FROM AdjustmentBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
