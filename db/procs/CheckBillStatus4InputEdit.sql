DROP PROCEDURE IF EXISTS CheckBillStatus4InputEdit;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4InputEdit(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT, IN `@userId` VARCHAR(20))
BEGIN
  CALL CheckBillStatus4InputProcess(`@TokenNo`, `@userTypeId`);
END //
DELIMITER ;
