DROP PROCEDURE IF EXISTS GetP1DetailsByTokenNo;
DELIMITER //
CREATE PROCEDURE GetP1DetailsByTokenNo(IN `@TokenNo` BIGINT)
BEGIN
  SELECT IF(DOType = 'G', 'Gazetted', 'Non-Gazetted') AS DOType,
         IF(PaymentType = 'D', 'Departmental', 'Cash') AS PaymentType,
         IF(Part = 2, 'Part-II', 'Part-I') AS Part
  FROM P1 WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
