DROP PROCEDURE IF EXISTS GetQueryReason4BillType;
DELIMITER //
CREATE PROCEDURE GetQueryReason4BillType(IN `@SqlStatement` TEXT)
BEGIN
  -- The page builds the query text itself.
  PREPARE q FROM `@SqlStatement`;
  EXECUTE q;
  DEALLOCATE PREPARE q;
END //
DELIMITER ;
