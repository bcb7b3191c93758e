DROP PROCEDURE IF EXISTS Get_CountOB;
DELIMITER //
CREATE PROCEDURE Get_CountOB(`@FromDate` DATE, `@flag` INT)
BEGIN
  -- bills presented before the from-date and neither passed nor returned before it
  SELECT CAST(COUNT(*) AS SIGNED) FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  WHERE DATE(c.PresentedDate) < `@FromDate` AND (`@flag` % 2 = 1) = (IFNULL(t.BillNature, '') <> 'P')
    AND NOT IFNULL(DATE(c.passeddate) < `@FromDate`, FALSE) AND NOT IFNULL(DATE(c.ReturnDate) < `@FromDate`, FALSE);
END //
DELIMITER ;
