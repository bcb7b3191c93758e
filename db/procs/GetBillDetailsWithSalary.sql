DROP PROCEDURE IF EXISTS GetBillDetailsWithSalary;
DELIMITER //
CREATE PROCEDURE GetBillDetailsWithSalary(`@month` INT, `@year` INT)
BEGIN
  SELECT c.TokenNo, c.DOCode, c.BillType, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS PresentedDate,
    DATE_FORMAT(c.passeddate, '%d/%m/%Y') AS PassedDate, c.BillAmount, c.ecs AS Ecs
  FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  WHERE MONTH(c.PresentedDate) = `@month` AND YEAR(c.PresentedDate) = `@year` AND IFNULL(t.BillNature, '') = 'P'
  ORDER BY c.TokenNo;
END //
DELIMITER ;
