DROP PROCEDURE IF EXISTS GetDatafromtable;
DELIMITER //
CREATE PROCEDURE GetDatafromtable(IN `@Fdate` DATETIME, IN `@Tdate` DATETIME, IN `@Table` VARCHAR(15))
BEGIN
  DECLARE f DATE DEFAULT DATE(`@Fdate`);
  DECLARE t DATE DEFAULT DATE(`@Tdate`);
  CASE LOWER(`@Table`)
    WHEN 'p1' THEN SELECT * FROM P1 WHERE `date` BETWEEN f AND t ORDER BY TokenNo;
    WHEN 'p2' THEN SELECT * FROM P2 WHERE `date` BETWEEN f AND t ORDER BY TokenNo;
    WHEN 'p3' THEN SELECT * FROM P3 WHERE `date` BETWEEN f AND t ORDER BY TokenNo;
    WHEN 'p4' THEN SELECT * FROM P4 WHERE `date` BETWEEN f AND t ORDER BY TokenNo;
    WHEN 'cn' THEN SELECT c.* FROM CN c JOIN P1 p ON p.TokenNo = c.TokenNo WHERE p.`date` BETWEEN f AND t ORDER BY c.TokenNo;
    WHEN 'r1' THEN SELECT * FROM R1 WHERE `date` BETWEEN f AND t ORDER BY ChallanNo;
    WHEN 'r2' THEN SELECT x.* FROM R2 x JOIN R1 r ON r.ChallanNo = x.ChallanNo WHERE r.`date` BETWEEN f AND t ORDER BY x.ChallanNo;
    WHEN 'r3' THEN SELECT x.* FROM R3 x JOIN R1 r ON r.ChallanNo = x.ChallanNo WHERE r.`date` BETWEEN f AND t ORDER BY x.ChallanNo;
    WHEN 'r4' THEN SELECT x.* FROM R4 x JOIN R1 r ON r.ChallanNo = x.ChallanNo WHERE r.`date` BETWEEN f AND t ORDER BY x.ChallanNo;
    WHEN 'rn' THEN SELECT x.* FROM Rn x JOIN R1 r ON r.ChallanNo = x.ChallanNo WHERE r.`date` BETWEEN f AND t ORDER BY x.ChallanNo;
    WHEN 'counterstage' THEN SELECT * FROM CounterStage WHERE DATE(PresentedDate) BETWEEN f AND t ORDER BY TokenNo;
  END CASE;
END //
DELIMITER ;
