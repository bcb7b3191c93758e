CREATE TABLE PassOrder (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  NPA_NPB CHAR(1),
  NPA_NPB_Date DATETIME,
  ByCashAmount BIGINT,
  ByTransferAmount BIGINT,
  NoofCheques INT,
  NPA_NPBDoneBy VARCHAR(6)
);
