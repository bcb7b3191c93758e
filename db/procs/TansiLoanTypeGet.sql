DROP PROCEDURE IF EXISTS TansiLoanTypeGet;
DELIMITER //
CREATE PROCEDURE TansiLoanTypeGet()
BEGIN
  SELECT LoanType, LoanDesc, LoanAmount AS LoanAmount FROM TansiLoanTypeMas ORDER BY LoanType;
END //
DELIMITER ;
