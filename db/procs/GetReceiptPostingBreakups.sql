DROP PROCEDURE IF EXISTS GetReceiptPostingBreakups;
DELIMITER //
CREATE PROCEDURE GetReceiptPostingBreakups(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Receipts posted per head of account, sub-account, treasury and day.
  SELECT r.DPCode AS mhcode, IFNULL(r.SubAccountNo, '') AS sano, r.TOCode AS stocode, DATE_FORMAT(r.`date`, '%d/%m/%Y') AS dt,
    CAST(SUM(IFNULL(r.NPay, 0)) AS SIGNED) AS amt
  FROM R1 r WHERE r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY r.DPCode, IFNULL(r.SubAccountNo, ''), r.TOCode, r.`date` ORDER BY mhcode, sano, stocode, r.`date`;
END //
DELIMITER ;
