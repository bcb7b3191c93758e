DROP PROCEDURE IF EXISTS getBankname;
DELIMITER //
CREATE PROCEDURE getBankname()
BEGIN
  -- banks of the office; the code is the bank's three digits within its RBI code
  SELECT DISTINCT BAN_NAME AS BankName, SUBSTRING(RBICODE, 3, 3) AS BanKCode FROM BankMas ORDER BY BAN_NAME;
END //
DELIMITER ;
