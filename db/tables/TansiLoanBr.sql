CREATE TABLE TansiLoanBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  GPFNo VARCHAR(20),
  GpfSuffix VARCHAR(5),
  SanctionOrder VARCHAR(50),
  SanctionDate VARCHAR(10),
  LoanNatureID VARCHAR(5),
  LoanAmount BIGINT,
  NoofInstallments INT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
