DROP PROCEDURE IF EXISTS QueryIns;
DELIMITER //
CREATE PROCEDURE QueryIns(`@Billtype` VARCHAR(6), `@Descr` VARCHAR(150), `@Descr1` VARCHAR(150), `@Descr2` VARCHAR(150), `@Descr3` VARCHAR(150), `@Rules` VARCHAR(50), `@Orders` INT, `@display` CHAR(1), `@Stage` VARCHAR(1))
BEGIN
  INSERT INTO Query (BillType, Descr, Descr1, Descr2, Descr3, Rules, Orders, display, Stage)
  VALUES (`@Billtype`, `@Descr`, `@Descr1`, `@Descr2`, `@Descr3`, `@Rules`, `@Orders`, `@display`, `@Stage`);
END //
DELIMITER ;
