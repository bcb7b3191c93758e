DROP PROCEDURE IF EXISTS CHKECSAMOUNTWITHP1;
DELIMITER //
CREATE PROCEDURE CHKECSAMOUNTWITHP1(IN `@dateTr` DATETIME, IN `@TODate` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- ECS bills of the period whose amount at the counter differs from the keyed net pay.
  SELECT P1.TokenNo AS tokenno, cs.DPCode AS dpcode, cs.BillAmount AS billamount, P1.NPay AS npay, CAST(cs.BillAmount - P1.NPay AS SIGNED) AS differ
  FROM P1 JOIN CounterStage cs ON cs.TokenNo = P1.TokenNo
  WHERE DATE(P1.InputDate) BETWEEN DATE(`@dateTr`) AND DATE(`@TODate`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
    AND cs.ecs = '1' AND cs.BillAmount <> P1.NPay ORDER BY P1.TokenNo;
END //
DELIMITER ;
