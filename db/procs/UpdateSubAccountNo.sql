DROP PROCEDURE IF EXISTS UpdateSubAccountNo;
DELIMITER //
CREATE PROCEDURE UpdateSubAccountNo(IN `@TokenNo` BIGINT, IN `@sbacno` VARCHAR(3))
BEGIN
  UPDATE P1 SET SubAccountNo = `@sbacno` WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
