DROP PROCEDURE IF EXISTS GetP1Date;
DELIMITER //
CREATE PROCEDURE GetP1Date(IN `@Tokenno` BIGINT)
BEGIN
  -- Date the token was keyed in, dd/MM/yyyy.
  SELECT DATE_FORMAT(InputDate, '%d/%m/%Y') AS TNDate FROM P1 WHERE TokenNo = `@Tokenno`;
END //
DELIMITER ;
