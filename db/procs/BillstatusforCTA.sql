DROP PROCEDURE IF EXISTS BillstatusforCTA;
DELIMITER //
CREATE PROCEDURE BillstatusforCTA(IN `@FromDate` DATETIME, IN `@TODate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Bills presented at the treasury in the period: ECS or not, and where they stand (returned 9/21, passed once a pass date is set).
  SELECT CAST(COUNT(*) AS SIGNED) AS BillPresent, CAST(IFNULL(SUM(ecs = '1'), 0) AS SIGNED) AS ECS,
    CAST(IFNULL(SUM(IFNULL(ecs, '0') <> '1'), 0) AS SIGNED) AS NonEcs,
    CAST(IFNULL(SUM(passeddate IS NULL AND IFNULL(BillStatus, 0) NOT IN (9, 21)), 0) AS SIGNED) AS BillPending,
    CAST(IFNULL(SUM(IFNULL(BillStatus, 0) IN (9, 21)), 0) AS SIGNED) AS BillReturn,
    CAST(IFNULL(SUM(passeddate IS NOT NULL AND IFNULL(BillStatus, 0) NOT IN (9, 21)), 0) AS SIGNED) AS BillPassed
  FROM CounterStage WHERE TOCode = `@TOCode` AND DATE(PresentedDate) BETWEEN DATE(`@FromDate`) AND DATE(`@TODate`);
END //
DELIMITER ;
