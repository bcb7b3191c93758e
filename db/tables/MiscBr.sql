CREATE TABLE MiscBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  GpfNo VARCHAR(10),
  GpfSuffix VARCHAR(5),
  FromDate VARCHAR(10),
  ToDate VARCHAR(10),
  Amount BIGINT,
  EName VARCHAR(50),
  Article99 VARCHAR(1),
  UserTypeId INT,
  UserID VARCHAR(10)
);
