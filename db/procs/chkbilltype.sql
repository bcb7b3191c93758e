DROP PROCEDURE IF EXISTS chkbilltype;
DELIMITER //
CREATE PROCEDURE chkbilltype(IN `@tokenNo` BIGINT, OUT `@cnt` INT)
BEGIN
  -- Nil bills (bill type 150000) may be keyed with break-ups that do not tally with the bill amount.
  SELECT COUNT(*) INTO `@cnt` FROM CounterStage WHERE TokenNo = `@tokenNo` AND BillType = '150000';
END //
DELIMITER ;
