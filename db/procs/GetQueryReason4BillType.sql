DROP PROCEDURE IF EXISTS GetQueryReason4BillType;
DELIMITER //
CREATE PROCEDURE GetQueryReason4BillType(IN `@SqlStatement` TEXT)
BEGIN
  -- The page builds the query text itself, in T-SQL: string + 'text' concatenates there, so it becomes CONCAT here.
  PREPARE q FROM REGEXP_REPLACE(`@SqlStatement`, '(\\w+\\([^()]*\\)|''[^'']*'')\\s*\\+\\s*(''[^'']*'')', 'CONCAT(\\1, \\2)');
  EXECUTE q;
  DEALLOCATE PREPARE q;
END //
DELIMITER ;
