DROP PROCEDURE IF EXISTS TansiLoanTypeIns;
DELIMITER //
CREATE PROCEDURE TansiLoanTypeIns(`@LoanType` VARCHAR(5), `@LoanDesc` VARCHAR(100), `@LoanAmount` INT)
BEGIN
  INSERT INTO TansiLoanTypeMas (LoanType, LoanDesc, LoanAmount) VALUES (`@LoanType`, `@LoanDesc`, `@LoanAmount`);
END //
DELIMITER ;
