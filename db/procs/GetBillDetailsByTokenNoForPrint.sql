DROP PROCEDURE IF EXISTS GetBillDetailsByTokenNoForPrint;
DELIMITER //
CREATE PROCEDURE GetBillDetailsByTokenNoForPrint(`@TokenNo` BIGINT)
BEGIN
  -- a passed (pass order made) cheque bill whose cheques are not yet printed
  SELECT c.TokenNo, c.DPCode, c.DOCode, c.BillType, c.BillAmount, d.DODESC, b.`DESC` AS DPDesc, t.BillDesc
  FROM CounterStage c
  JOIN PassOrder p ON p.TokenNo = c.TokenNo
  LEFT JOIN DdoMas d ON d.DOCODE = c.DOCode AND d.TOCode = c.TOCode
  LEFT JOIN BudSub b ON b.MHCODE = LEFT(c.DPCode, 11)
  LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  WHERE c.TokenNo = `@TokenNo` AND IFNULL(c.ecs, '0') = '0'
    AND NOT EXISTS (SELECT 1 FROM ChequeInd i WHERE i.TokenNo = c.TokenNo AND i.ChequePrinted = 1);
END //
DELIMITER ;
