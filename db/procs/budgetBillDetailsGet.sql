DROP PROCEDURE IF EXISTS budgetBillDetailsGet;
DELIMITER //
CREATE PROCEDURE budgetBillDetailsGet(IN `@DoCode` VARCHAR(5), IN `@DpCode` VARCHAR(15), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The bills counted against the DO/DP allotment this financial year (as fnBillSum).
  SELECT TokenNo, DATE_FORMAT(PresentedDate, '%d/%m/%Y') AS PresentedDate, BillType, BillAmount, BillStatus,
    DATE_FORMAT(PresentedDate, '%d/%m/%Y') AS Billprdate, (SELECT BillDesc FROM BillTypeMas b WHERE b.BillType = CounterStage.BillType) AS descr
  FROM CounterStage
  WHERE DOCode = `@DoCode` AND DPCode = `@DpCode` AND TOCode = `@TOCode` AND IFNULL(BillStatus, 0) <> 9
    AND PresentedDate >= MAKEDATE(YEAR(CURDATE() - INTERVAL 3 MONTH), 1) + INTERVAL 3 MONTH
  ORDER BY TokenNo;
END //
DELIMITER ;
