DROP PROCEDURE IF EXISTS getIndmas;
DELIMITER //
CREATE PROCEDURE getIndmas(IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT Indcode, Indname, cheque1, cheque2 FROM Indmas WHERE TOCode = `@TOCode` ORDER BY Indcode;
END //
DELIMITER ;
