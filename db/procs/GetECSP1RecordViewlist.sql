DROP PROCEDURE IF EXISTS GetECSP1RecordViewlist;
DELIMITER //
CREATE PROCEDURE GetECSP1RecordViewlist(IN `@TransdateTr` DATETIME, IN `@Ecs` VARCHAR(1), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The bills (P1) keyed on the day, ECS (1) or not (0) as the counter took them.
  SELECT P1.TokenNo, P1.Nature, P1.PaymentType, P1.DOType, P1.DOCode, P1.DPCode, P1.GPay, P1.Deduction, P1.NPay, P1.NOP, P1.NOD, P1.NOC, P1.SubAccountNo, P1.CVno, P1.chequeno, P1.InputBy
  FROM P1 LEFT JOIN CounterStage cs ON cs.TokenNo = P1.TokenNo
  WHERE DATE(P1.InputDate) = DATE(`@TransdateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@TOCode`) AND IFNULL(cs.ecs, '0') = `@Ecs` ORDER BY P1.TokenNo;
END //
DELIMITER ;
