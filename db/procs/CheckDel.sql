DROP PROCEDURE IF EXISTS CheckDel;
DELIMITER //
CREATE PROCEDURE CheckDel(`@Billtype` INT)
BEGIN
  -- @Billtype carries the row id chosen in the grid
  DELETE FROM Query WHERE Id = `@Billtype`;
END //
DELIMITER ;
