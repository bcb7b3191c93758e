DROP PROCEDURE IF EXISTS GetHandloomAdvance;
DELIMITER //
CREATE PROCEDURE GetHandloomAdvance(IN `@LoanType` VARCHAR(5))
BEGIN
  -- The most instalments allowed for the loan type (else the office's khadi/handloom limit).
  SELECT CAST(IFNULL((SELECT MaxInstalments FROM LoanAdvanceLimit WHERE LoanNatureID = `@LoanType`), KhadiIns) AS CHAR) FROM ControlMas LIMIT 1;
END //
DELIMITER ;
