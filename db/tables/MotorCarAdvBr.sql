CREATE TABLE MotorCarAdvBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  GPFNo VARCHAR(20),
  GpfSuffix VARCHAR(5),
  SanctionOrder VARCHAR(50),
  SanctionDate VARCHAR(10),
  LoanNatureID VARCHAR(5),
  Basic BIGINT,
  Name VARCHAR(100),
  Designation VARCHAR(100),
  dtFundByCTA VARCHAR(10),
  NoofInstallments INT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
