DROP PROCEDURE IF EXISTS GetInpdateByTokenNo;
DELIMITER //
CREATE PROCEDURE GetInpdateByTokenNo(IN `@TokenNo` BIGINT, IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT TokenNo, DATE_FORMAT(InputDate, '%d/%m/%Y') AS InputDate, IFNULL(SubAccountNo, '') AS sano FROM P1 WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
