DROP PROCEDURE IF EXISTS GetEcsTotal;
DELIMITER //
CREATE PROCEDURE GetEcsTotal(IN `@date` DATETIME, IN `@stocode` VARCHAR(4))
BEGIN
  -- The day's bills paid by ECS and not, as the counter took them.
  SELECT CAST(IFNULL(SUM(IF(IFNULL(cs.ecs, '0') = '1', 0, P1.NPay)), 0) AS SIGNED) AS nonecs, CAST(IFNULL(SUM(IF(cs.ecs = '1', P1.NPay, 0)), 0) AS SIGNED) AS ecs
  FROM P1 LEFT JOIN CounterStage cs ON cs.TokenNo = P1.TokenNo
  WHERE DATE(P1.InputDate) = DATE(`@date`) AND (`@stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@stocode`) AND P1.Nature <> 'C';
END //
DELIMITER ;
