DROP PROCEDURE IF EXISTS getIndmascode;
DELIMITER //
CREATE PROCEDURE getIndmascode(IN `@Indcode` VARCHAR(5), IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT Indcode, Indname, cheque1, cheque2 FROM Indmas WHERE Indcode = `@Indcode` AND TOCode = `@TOCode`;
END //
DELIMITER ;
