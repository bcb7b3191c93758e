DROP PROCEDURE IF EXISTS GetTapalDetailsFromDCRG;
DELIMITER //
CREATE PROCEDURE GetTapalDetailsFromDCRG(IN `@TokenNo` BIGINT)
BEGIN
  -- The authorisation the token draws: tapal number, tapal date (dd/MM/yyyy) and amount, as text.
  SELECT TapalNo, DATE_FORMAT(TapalDate, '%d/%m/%Y') AS TapalDate, CAST(CAST(Amount AS SIGNED) AS CHAR) AS Amount
  FROM Final_Settlement WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
