DROP PROCEDURE IF EXISTS ReportHistoryOfService;
DELIMITER //
CREATE PROCEDURE ReportHistoryOfService(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT OrderNo, DATE_FORMAT(OrderDate, '%d/%m/%Y') AS OrderDate, PostName, Substance, DATE_FORMAT(FromDate, '%d/%m/%Y') AS FromDate,
    FromSession, DATE_FORMAT(ToDate, '%d/%m/%Y') AS ToDate, ToSession, BasicPay
  FROM ServiceDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` ORDER BY FromDate;
END //
DELIMITER ;
