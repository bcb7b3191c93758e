DROP PROCEDURE IF EXISTS TansiLoanTypeUpt;
DELIMITER //
CREATE PROCEDURE TansiLoanTypeUpt(`@LoanType` VARCHAR(5), `@LoanDesc` VARCHAR(100), `@LoanAmount` INT)
BEGIN
  UPDATE TansiLoanTypeMas SET LoanDesc = `@LoanDesc`, LoanAmount = `@LoanAmount` WHERE LoanType = `@LoanType`;
END //
DELIMITER ;
