DROP PROCEDURE IF EXISTS GetP2ForMHChangeForPension;
DELIMITER //
CREATE PROCEDURE GetP2ForMHChangeForPension(IN `@TokenNo` BIGINT)
BEGIN
  SELECT DPCode, Amount, Part, remarks FROM TempP2 WHERE TokenNo = `@TokenNo` ORDER BY Slno;
END //
DELIMITER ;
