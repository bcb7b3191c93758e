DROP PROCEDURE IF EXISTS Sp_Billobjection;
DELIMITER //
CREATE PROCEDURE Sp_Billobjection(IN `@TokenNo` BIGINT)
BEGIN
  SELECT Pk, ObjectionContent FROM BillObjections WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
