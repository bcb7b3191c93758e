DROP PROCEDURE IF EXISTS PensionFaGet;
DELIMITER //
CREATE PROCEDURE PensionFaGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT PpoNo, Name, BankCode, FestivalCode FROM PensionFaBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
