DROP PROCEDURE IF EXISTS GetCNRecords;
DELIMITER //
CREATE PROCEDURE GetCNRecords(IN `@TokenNo` BIGINT)
BEGIN
  -- Major head of the bill followed by its sub-account number (CN), when one is kept.
  SELECT CONCAT(LEFT(p.DPCode, 4), c.SANo) FROM CN c JOIN P1 p ON p.TokenNo = c.TokenNo WHERE c.TokenNo = `@TokenNo` AND IFNULL(c.SANo, '') <> '';
END //
DELIMITER ;
