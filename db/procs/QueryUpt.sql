DROP PROCEDURE IF EXISTS QueryUpt;
DELIMITER //
CREATE PROCEDURE QueryUpt(`@Billtype` INT, `@Descr` VARCHAR(150), `@Descr1` VARCHAR(150), `@Descr2` VARCHAR(150), `@Descr3` VARCHAR(150), `@Rules` VARCHAR(50), `@Orders` INT, `@display` CHAR(1), `@Stage` VARCHAR(1))
BEGIN
  -- @Billtype carries the row id chosen in the grid
  UPDATE Query SET Descr = `@Descr`, Descr1 = `@Descr1`, Descr2 = `@Descr2`, Descr3 = `@Descr3`, Rules = `@Rules`, Orders = `@Orders`,
    display = `@display`, Stage = `@Stage`
  WHERE Id = `@Billtype`;
END //
DELIMITER ;
