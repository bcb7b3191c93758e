CREATE TABLE HandLoomLoanBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  GPFNo VARCHAR(20),
  GpfSuffix VARCHAR(5),
  SanctionOrder VARCHAR(50),
  SanctionDate VARCHAR(10),
  LoanNatureID VARCHAR(5),
  LoanAmount BIGINT,
  NoofInstallments INT,
  Authority VARCHAR(100),
  Basic BIGINT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
