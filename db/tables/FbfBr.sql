CREATE TABLE FbfBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  GPFNo VARCHAR(50),
  GpfSuffix VARCHAR(5),
  SanctionOrder VARCHAR(50),
  SanctionDate VARCHAR(10),
  TypeofClaim CHAR(1),
  BillAmount DECIMAL(12, 2),
  DeathDate VARCHAR(10),
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
