CREATE TABLE HbaMas (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  GPFNo VARCHAR(20),
  GpfSuffix VARCHAR(5),
  SanctionOrder VARCHAR(50),
  SanctionDate VARCHAR(10),
  HbaType VARCHAR(10),
  BasicPay DECIMAL(12,2),
  Name VARCHAR(100),
  Designation VARCHAR(100),
  SanctionAmount DECIMAL(12,2),
  ReleaseOrder VARCHAR(20),
  ReleaseDate VARCHAR(10),
  ReleaseAmount DECIMAL(12,2),
  InstallmentNo INT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
