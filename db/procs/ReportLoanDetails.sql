DROP PROCEDURE IF EXISTS ReportLoanDetails;
DELIMITER //
CREATE PROCEDURE ReportLoanDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT SanctionOrderNo AS SanctionOrderNO, DATE_FORMAT(OrderDate, '%d/%m/%Y') AS OrderDate, NatureOfLoan, LoanCode,
    TotalAmountSanctioned, NoOfInstallments
  FROM Loans WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` ORDER BY OrderDate;
END //
DELIMITER ;
