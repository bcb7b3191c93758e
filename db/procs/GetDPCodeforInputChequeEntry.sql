DROP PROCEDURE IF EXISTS GetDPCodeforInputChequeEntry;
DELIMITER //
CREATE PROCEDURE GetDPCodeforInputChequeEntry(IN `@DPCode` VARCHAR(15), IN `@Nature` VARCHAR(1))
BEGIN
  -- The head of account of a cheque (Q) or other-pension (S) payment's DP code.
  SELECT MHCODE, `DESC` FROM BudSub WHERE MHCODE = LEFT(`@DPCode`, 11) AND LENGTH(`@DPCode`) = 15;
END //
DELIMITER ;
