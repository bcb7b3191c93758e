DROP PROCEDURE IF EXISTS GetAuditorObjectioncount;
DELIMITER //
CREATE PROCEDURE GetAuditorObjectioncount(IN `@TokenNo` BIGINT)
BEGIN
  SELECT CAST(COUNT(*) AS SIGNED) FROM BillObjections WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
