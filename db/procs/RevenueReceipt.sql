DROP PROCEDURE IF EXISTS RevenueReceipt;
DELIMITER //
CREATE PROCEDURE RevenueReceipt(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Revenue receipts (major heads 0020-1999) of the period per head: received on challans (R2), refunded on
  -- refund bills (nature U), net.
  SELECT t.DPCode, IFNULL(b.`DESC`, '') AS DESC1, CAST(SUM(t.g) AS SIGNED) AS GPay, CAST(SUM(t.f) AS SIGNED) AS Refund,
    CAST(SUM(t.g) - SUM(t.f) AS SIGNED) AS NPay FROM (
    SELECT LEFT(d.DPCode, 11) AS DPCode, IF(r.AMSign = '-', -1, 1) * d.Amount AS g, 0 AS f FROM R2 d JOIN R1 r ON r.ChallanNo = d.ChallanNo WHERE r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL SELECT LEFT(p.DPCode, 11), 0, IF(p.AMSign = '-', -1, 1) * p.GPay FROM P1 p WHERE p.Nature = 'U' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t
  LEFT JOIN BudSub b ON b.MHCODE = t.DPCode
  WHERE LEFT(t.DPCode, 1) IN ('0', '1') GROUP BY t.DPCode, b.`DESC` ORDER BY t.DPCode;
END //
DELIMITER ;
