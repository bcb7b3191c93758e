DROP PROCEDURE IF EXISTS GetRBDPostingRecords;
DELIMITER //
CREATE PROCEDURE GetRBDPostingRecords(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- The day's net with the Reserve Bank per treasury: receipts less net payments (negative = paid out).
  SELECT tocode, DATE_FORMAT(d, '%d/%m/%Y') AS dt, CAST(SUM(a) AS SIGNED) AS rbd FROM (
    SELECT r.TOCode AS tocode, r.`date` AS d, IFNULL(r.NPay, 0) AS a FROM R1 r WHERE r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL
    SELECT c.TOCode, p.`date`, -IFNULL(p.NPay, 0) FROM P1 p JOIN CounterStage c ON c.TokenNo = p.TokenNo
    WHERE p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ) t GROUP BY tocode, d ORDER BY tocode, d;
END //
DELIMITER ;
