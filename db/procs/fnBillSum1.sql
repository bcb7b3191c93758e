DROP PROCEDURE IF EXISTS fnBillSum1;
DELIMITER //
CREATE PROCEDURE fnBillSum1(IN `@DPCode` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@tokenno` BIGINT)
BEGIN
  -- As fnBillSum, leaving out the token being keyed.
  SET @__ret = (SELECT IFNULL(SUM(BillAmount), 0) FROM CounterStage
    WHERE DPCode = `@DPCode` AND DOCode = `@DOCode` AND TokenNo <> `@tokenno` AND IFNULL(BillStatus, 0) <> 9
      AND PresentedDate >= MAKEDATE(YEAR(CURDATE() - INTERVAL 3 MONTH), 1) + INTERVAL 3 MONTH);
END //
DELIMITER ;
