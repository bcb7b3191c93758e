DROP PROCEDURE IF EXISTS Get_CountRecive;
DELIMITER //
CREATE PROCEDURE Get_CountRecive(`@FromDate` DATE, `@Todate` DATE, `@flag` INT, `@TOCode` VARCHAR(4))
BEGIN
  SELECT CAST(COUNT(*) AS SIGNED) FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  WHERE c.TOCode = `@TOCode` AND DATE(c.PresentedDate) BETWEEN `@FromDate` AND `@Todate`
    AND (`@flag` % 2 = 1) = (IFNULL(t.BillNature, '') <> 'P');
END //
DELIMITER ;
