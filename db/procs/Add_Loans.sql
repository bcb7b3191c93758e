DROP PROCEDURE IF EXISTS Add_Loans;
DELIMITER //
CREATE PROCEDURE Add_Loans(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@NatureOfLoan` CHAR(15), `@SanctionOrderNo` INT, `@TotalAmountSanctioned` DECIMAL(12,2), `@AmountOfRecovery` DECIMAL(12,2), `@NoOfInstallments` INT, `@LoanCode` VARCHAR(15), `@CommencementOfRecovery` CHAR(10), `@OrderDate` DATETIME)
BEGIN
  INSERT INTO Loans (EmpIdNo, EmpIdSuffix, NatureOfLoan, SanctionOrderNo, TotalAmountSanctioned, AmountOfRecovery, NoOfInstallments, LoanCode, CommencementOfRecovery, OrderDate)
  VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@NatureOfLoan`, `@SanctionOrderNo`, `@TotalAmountSanctioned`, `@AmountOfRecovery`, `@NoOfInstallments`, `@LoanCode`, `@CommencementOfRecovery`, `@OrderDate`)
  ON DUPLICATE KEY UPDATE TotalAmountSanctioned = `@TotalAmountSanctioned`, AmountOfRecovery = `@AmountOfRecovery`, NoOfInstallments = `@NoOfInstallments`,
    LoanCode = `@LoanCode`, CommencementOfRecovery = `@CommencementOfRecovery`, OrderDate = `@OrderDate`;
END //
DELIMITER ;
