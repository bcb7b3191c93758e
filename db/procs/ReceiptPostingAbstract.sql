DROP PROCEDURE IF EXISTS ReceiptPostingAbstract;
DELIMITER //
CREATE PROCEDURE ReceiptPostingAbstract(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Receipts (challans) posted per major head, treasury and day.
  SELECT LEFT(r.DPCode, 4) AS mhcode, IFNULL((SELECT MAX(b.`DESC`) FROM BudSub b WHERE LEFT(b.MHCODE, 4) = LEFT(r.DPCode, 4)), '') AS sdesc,
    r.TOCode AS tocode, DATE_FORMAT(r.`date`, '%d/%m/%Y') AS dt, CAST(SUM(IFNULL(r.NPay, 0)) AS SIGNED) AS amt
  FROM R1 r
  WHERE r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY LEFT(r.DPCode, 4), r.TOCode, r.`date` ORDER BY mhcode, tocode, r.`date`;
END //
DELIMITER ;
