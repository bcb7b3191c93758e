DROP PROCEDURE IF EXISTS select_Loans;
DELIMITER //
CREATE PROCEDURE select_Loans(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT NatureOfLoan, SanctionOrderNo, SanctionOrderNo AS LoanSerialNo, TotalAmountSanctioned AS AmountSanctioned, AmountOfRecovery, NoOfInstallments, LoanCode,
    CommencementOfRecovery, DATE_FORMAT(OrderDate, '%d/%m/%Y') AS OrderDate
  FROM Loans WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` ORDER BY OrderDate;
END //
DELIMITER ;
