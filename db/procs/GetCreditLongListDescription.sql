DROP PROCEDURE IF EXISTS GetCreditLongListDescription;
DELIMITER //
CREATE PROCEDURE GetCreditLongListDescription(IN `@DPCode` VARCHAR(15))
BEGIN
  -- Description of a head credited by deductions (its deduction subject, else its minor head).
  CALL GetCreditListDescription(`@DPCode`);
END //
DELIMITER ;
