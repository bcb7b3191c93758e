DROP PROCEDURE IF EXISTS GetPreviousTokenDetails;
DELIMITER //
CREATE PROCEDURE GetPreviousTokenDetails(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, BillAmount, PresentedDate AS DateCreated FROM CounterStage WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
