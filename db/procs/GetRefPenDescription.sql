DROP PROCEDURE IF EXISTS GetRefPenDescription;
DELIMITER //
CREATE PROCEDURE GetRefPenDescription(IN `@DPCode` VARCHAR(15))
BEGIN
  -- Description of a pension head: its sub-head, else its minor head.
  CALL GetReceiptDescription(`@DPCode`);
END //
DELIMITER ;
