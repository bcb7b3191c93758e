CREATE TABLE DepositTypeMas (
  DepositType VARCHAR(20) NOT NULL PRIMARY KEY,
  Description VARCHAR(100)
);
