DROP PROCEDURE IF EXISTS GetChequeNumber;
DELIMITER //
CREATE PROCEDURE GetChequeNumber(`@TokenNo` BIGINT)
BEGIN
  SELECT '--Select--' AS ChequeNo
  UNION ALL
  SELECT DISTINCT ChequeNo FROM ChequeInd
  WHERE TokenNo = `@TokenNo` AND ChequePrinted = 1 AND ChqDyDate IS NULL;
END //
DELIMITER ;
