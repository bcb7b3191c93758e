CREATE TABLE TansiLoanTypeMas (
  LoanType VARCHAR(5) NOT NULL PRIMARY KEY,
  LoanDesc VARCHAR(100),
  LoanAmount INT
);
