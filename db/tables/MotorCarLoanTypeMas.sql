CREATE TABLE MotorCarLoanTypeMas (
  VechicleType VARCHAR(5) NOT NULL PRIMARY KEY,
  VechicleDesc VARCHAR(100),
  LoanAmount INT
);
