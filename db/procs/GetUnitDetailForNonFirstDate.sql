DROP PROCEDURE IF EXISTS GetUnitDetailForNonFirstDate;
DELIMITER //
CREATE PROCEDURE GetUnitDetailForNonFirstDate(`@month` INT, `@year` INT)
BEGIN
  SELECT c.TokenNo, c.DOCode, c.BillType, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS PresentedDate,
    DATE_FORMAT(c.passeddate, '%d/%m/%Y') AS PassedDate, c.BillAmount, c.ecs AS Ecs,
    IFNULL(b.BASDESC, '') AS BAS, IFNULL(u.UnitDESC, '') AS Unit
  FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  LEFT JOIN TNTC70AMas a ON a.ID = c.BAS_UNIT
  LEFT JOIN BillAuditSection b ON b.BASCode = a.BASCode AND b.TOCode = a.TOCode
  LEFT JOIN UnitMaster u ON u.UnitCode = a.UnitCode AND u.TOCode = a.TOCode
  WHERE MONTH(c.PresentedDate) = `@month` AND YEAR(c.PresentedDate) = `@year` AND IFNULL(t.BillNature, '') <> 'P'
  ORDER BY BAS, Unit, c.TokenNo;
END //
DELIMITER ;
