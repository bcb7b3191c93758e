DROP PROCEDURE IF EXISTS RefundAmountGet;
DELIMITER //
CREATE PROCEDURE RefundAmountGet(IN `@TokenNo` VARCHAR(15))
BEGIN
  -- the refund amount audited for the token, or the bill amount before the first audit
  SELECT IFNULL(r.Amount, c.BillAmount) AS Amount FROM CounterStage c LEFT JOIN RefundBr r ON r.TokenNo = c.TokenNo
  WHERE c.TokenNo = CAST(`@TokenNo` AS UNSIGNED);
END //
DELIMITER ;
