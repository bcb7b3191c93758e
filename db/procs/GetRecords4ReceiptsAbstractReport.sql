DROP PROCEDURE IF EXISTS GetRecords4ReceiptsAbstractReport;
DELIMITER //
CREATE PROCEDURE GetRecords4ReceiptsAbstractReport(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Receipt heads (R2) of the period's challans of the sub-account, summed by head; AM "1" ordinary, "2" an AM entry.
  SELECT d.DPCode, CAST(SUM(d.Amount) AS SIGNED) AS Amount, IF(IFNULL(r.AMSign, '') = '', '1', '2') AS AM, CAST(0 AS SIGNED) AS paynet, CAST(0 AS SIGNED) AS Recnet
  FROM R2 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
  WHERE r.TOCode = `@TOCode` AND IFNULL(NULLIF(r.SANo, ''), r.SubAccountNo) = `@SANo` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY d.DPCode, 3 ORDER BY d.DPCode, 3;
END //
DELIMITER ;
