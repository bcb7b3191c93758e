DROP PROCEDURE IF EXISTS DeleteBillObjections;
DELIMITER //
CREATE PROCEDURE DeleteBillObjections(IN `@TokenNo` BIGINT, IN `@BillType` VARCHAR(10), IN `@UserID` VARCHAR(10), IN `@UserTypeId` INT)
BEGIN
  DELETE FROM BillObjections WHERE TokenNo = `@TokenNo` AND UserTypeId = `@UserTypeId`;
END //
DELIMITER ;
