DROP PROCEDURE IF EXISTS GetRNRecords;
DELIMITER //
CREATE PROCEDURE GetRNRecords(IN `@ChallanNo` BIGINT)
BEGIN
  -- Major head of the challan followed by its sub-account number, when one is given.
  SELECT CONCAT(LEFT(DPCode, 4), SANo) FROM R1 WHERE ChallanNo = `@ChallanNo` AND IFNULL(SANo, '') <> '';
END //
DELIMITER ;
