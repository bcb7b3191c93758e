DROP PROCEDURE IF EXISTS GetTourAdvanceAmt;
DELIMITER //
CREATE PROCEDURE GetTourAdvanceAmt(IN `@TokenNo` BIGINT, IN `@Gpfno` VARCHAR(20), IN `@Gpfsuffix` VARCHAR(10))
BEGIN
  -- The advance drawn on the earlier tour-advance token.
  SELECT CAST(BillAmount AS CHAR) FROM CounterStage WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
