DROP PROCEDURE IF EXISTS GetBillStatusFromTokenNo;
DELIMITER //
CREATE PROCEDURE GetBillStatusFromTokenNo(IN `@TokenNo` BIGINT)
BEGIN
  SELECT c.TokenNo, c.BillStatus FROM CounterStage c JOIN P1 p ON p.TokenNo = c.TokenNo
  WHERE c.TokenNo = `@TokenNo` AND c.passeddate IS NULL;
END //
DELIMITER ;
