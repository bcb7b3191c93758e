DROP PROCEDURE IF EXISTS GetBillDetailsByTokenNo;
DELIMITER //
CREATE PROCEDURE GetBillDetailsByTokenNo(`@TokenNo` BIGINT)
BEGIN
  SELECT c.TokenNo, c.DPCode, c.DOCode, c.BillType, c.BillAmount, d.DODESC, b.`DESC` AS DPDesc, CONCAT(c.BillType, t.BillDesc) AS BillDesc,
    c.BillSub1, c.BillSub2, c.BillStatus, c.PresentedDate, c.ecs, c.BillMode AS `Bill Mode`
  FROM CounterStage c
  LEFT JOIN DdoMas d ON d.DOCODE = c.DOCode AND d.TOCode = c.TOCode
  LEFT JOIN BudSub b ON b.MHCODE = LEFT(c.DPCode, 11)
  LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  WHERE c.TokenNo = `@TokenNo`;
END //
DELIMITER ;
