DROP PROCEDURE IF EXISTS UpdateP4CRORRecords;
DELIMITER //
CREATE PROCEDURE UpdateP4CRORRecords(IN `@TokenNo` BIGINT, IN `@sbacno` VARCHAR(3), IN `@dpcode` VARCHAR(15))
BEGIN
  UPDATE P4 SET SubAccountNo = `@sbacno` WHERE TokenNo = `@TokenNo` AND DPCode = `@dpcode`;
END //
DELIMITER ;
