CREATE TABLE MarriageBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  GpfNo VARCHAR(10),
  GpfSuffix VARCHAR(5),
  Name VARCHAR(100),
  Designation VARCHAR(100),
  SanctionOrderNo VARCHAR(50),
  SanctionDate VARCHAR(10),
  Sex VARCHAR(1),
  ToWhom INT,
  MarriageDate VARCHAR(10),
  AmtSanctioned BIGINT,
  NoofInstallments INT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
