DROP PROCEDURE IF EXISTS check7610inREFP4;
DELIMITER //
CREATE PROCEDURE check7610inREFP4(IN `@dateTr` DATETIME, IN `@TODate` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- Head 7610 in a bill's break-up that is not the head given at the counter.
  SELECT P2.TokenNo AS tokenno, P2.DPCode AS p2dpcode, cs.DPCode AS counterdpcode, P2.Amt AS amt
  FROM P2 JOIN P1 ON P1.TokenNo = P2.TokenNo JOIN CounterStage cs ON cs.TokenNo = P2.TokenNo
  WHERE DATE(P1.InputDate) BETWEEN DATE(`@dateTr`) AND DATE(`@TODate`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
    AND LEFT(P2.DPCode, 4) = '7610' AND P2.DPCode <> cs.DPCode ORDER BY P2.TokenNo;
END //
DELIMITER ;
