DROP PROCEDURE IF EXISTS GetAuditorwisetokenObjectioncount;
DELIMITER //
CREATE PROCEDURE GetAuditorwisetokenObjectioncount(IN `@TokenNo` BIGINT, IN `@userID` VARCHAR(10))
BEGIN
  SELECT CAST(COUNT(*) AS SIGNED) FROM BillObjections WHERE TokenNo = `@TokenNo` AND UserID = `@userID`;
END //
DELIMITER ;
