DROP PROCEDURE IF EXISTS BankChallanDetails;
DELIMITER //
CREATE PROCEDURE BankChallanDetails(`@FromDate` DATETIME, `@ToDate` DATETIME, `@BankName` VARCHAR(5), `@TOCode` VARCHAR(4))
BEGIN
  -- the days on which the bank's challans were taken in
  SELECT DISTINCT `date`, BankCode FROM R1
  WHERE BankCode = `@BankName` AND TOCode = `@TOCode` AND `date` BETWEEN DATE(`@FromDate`) AND DATE(`@ToDate`) ORDER BY `date`;
END //
DELIMITER ;
