DROP PROCEDURE IF EXISTS ComputationGet;
DELIMITER //
CREATE PROCEDURE ComputationGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT PpoNo, Name, BankCode, OriginalPension, CommutedPortion, Deduction FROM ComputationBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
