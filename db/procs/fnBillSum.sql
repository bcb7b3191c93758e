DROP PROCEDURE IF EXISTS fnBillSum;
DELIMITER //
CREATE PROCEDURE fnBillSum(IN `@DPCode` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Amount of the bills already accepted against the DO/DP this financial year (April-March), returned bills left out.
  SET @__ret = (SELECT IFNULL(SUM(BillAmount), 0) FROM CounterStage
    WHERE DPCode = `@DPCode` AND DOCode = `@DOCode` AND TOCode = `@TOCode` AND IFNULL(BillStatus, 0) <> 9
      AND PresentedDate >= MAKEDATE(YEAR(CURDATE() - INTERVAL 3 MONTH), 1) + INTERVAL 3 MONTH);
END //
DELIMITER ;
