DROP PROCEDURE IF EXISTS GetFromCounterStage;
DELIMITER //
CREATE PROCEDURE GetFromCounterStage(IN `@TOKENNO` BIGINT)
BEGIN
  SELECT TokenNo, BillType, BillSub1, BillSub2, BillAmount, BillStatus FROM CounterStage WHERE TokenNo = `@TOKENNO`;
END //
DELIMITER ;
