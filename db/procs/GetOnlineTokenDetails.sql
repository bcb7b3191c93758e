DROP PROCEDURE IF EXISTS GetOnlineTokenDetails;
DELIMITER //
CREATE PROCEDURE GetOnlineTokenDetails(IN `@TokenNo` BIGINT)
BEGIN
  -- An online-submitted bill waiting at the counter, with its ECS figures when it carries a salary file.
  SELECT c.BillType, CONCAT(b.BillDesc, ' [', IFNULL(b.BillNature, ''), ']') AS BillDesc, c.DPCode, c.DOCode, d.DODESC AS DODesc,
    s.`DESC` AS DPDesc, c.ecs, IFNULL(e.BillNet, c.BillAmount) AS BillNet, IFNULL(e.NSDeduction, 0) AS NSDeduction,
    IFNULL(e.PTax, 0) AS PTax, IFNULL(e.ECSNet, 0) AS ECSNet, IFNULL(e.NOEmployee, 0) AS NOEmployee, c.BillMode AS BillFrom
  FROM CounterStage c
  LEFT JOIN BillTypeMas b ON b.BillType = c.BillType
  LEFT JOIN DdoMas d ON d.DOCODE = c.DOCode AND d.TOCode = c.TOCode
  LEFT JOIN BudSub s ON s.MHCODE = LEFT(c.DPCode, 11)
  LEFT JOIN ECSMas e ON e.LinkCode = c.Lnkcode
  WHERE c.TokenNo = `@TokenNo` AND c.BillMode = 'O' AND c.BillStatus = 0;
END //
DELIMITER ;
