DROP PROCEDURE IF EXISTS GetTelephoneCallDetails;
DELIMITER //
CREATE PROCEDURE GetTelephoneCallDetails(IN `@docode` VARCHAR(5), IN `@officecode` VARCHAR(12))
BEGIN
  -- The calls and amount allowed to the office's connection.
  SELECT MaxCalls, MaxAmount FROM TelephoneMas WHERE DOCode = `@docode` AND OfficeCode = `@officecode`;
END //
DELIMITER ;
