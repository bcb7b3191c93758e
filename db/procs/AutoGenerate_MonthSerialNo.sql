DROP PROCEDURE IF EXISTS AutoGenerate_MonthSerialNo;
DELIMITER //
CREATE PROCEDURE AutoGenerate_MonthSerialNo(`@GPFNo` CHAR(10), `@EmpIdSuffix` VARCHAR(20))
BEGIN
  SELECT CAST(COUNT(*) AS SIGNED) AS CountOfRecord, CAST(IFNULL(YEAR(MAX(BillDate)), 0) AS SIGNED) AS YearOfDate,
    CAST(IFNULL(MONTH(MAX(BillDate)), 0) AS SIGNED) AS MonthOfDate
  FROM OSAdvance WHERE GPFNo = `@GPFNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;
