CREATE TABLE Challan_Details (
  STOCode VARCHAR(4) NOT NULL PRIMARY KEY,
  ChallanYear SMALLINT,
  LastChallanNo BIGINT,
  LastTokenNo BIGINT,
  LastDepositNo BIGINT DEFAULT 0,
  LastAMChallanNo BIGINT DEFAULT 0,
  LastAMTokenNo BIGINT DEFAULT 0
);
