CREATE TABLE LtcAdvBillBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  GpfNo VARCHAR(20),
  GpfSuffix VARCHAR(5),
  SanctionOrder VARCHAR(50),
  SanctionDate VARCHAR(10),
  Basic BIGINT,
  BlockYear VARCHAR(9),
  AdvDrawn BIGINT,
  Code INT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
