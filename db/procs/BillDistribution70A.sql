DROP PROCEDURE IF EXISTS BillDistribution70A;
DELIMITER //
CREATE PROCEDURE BillDistribution70A(`@UserId` VARCHAR(6), `@TOCode` VARCHAR(4))
BEGIN
  -- bills of the office not yet passed, returned or received, of the user's audit section and unit when the user has one
  SELECT c.TokenNo, c.DOCode, c.DPCode, c.BillAmount, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS PresentedDate
  FROM CounterStage c
  LEFT JOIN TNTC70AMas a ON a.ID = c.BAS_UNIT
  LEFT JOIN masUsers u ON u.UserId = `@UserId`
  WHERE c.TOCode = `@TOCode` AND c.BillStatus < 7
    AND NOT EXISTS (SELECT 1 FROM BillDistribution d WHERE d.TokenNo = c.TokenNo)
    AND (u.BillAuditSection IS NULL OR a.BASCode = u.BillAuditSection)
    AND (u.BillAuditSectionUnit IS NULL OR a.UnitCode = u.BillAuditSectionUnit)
  ORDER BY c.TokenNo;
END //
DELIMITER ;
