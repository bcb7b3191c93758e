CREATE TABLE BillDistribution (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  DPCode VARCHAR(15),
  DOCode VARCHAR(5),
  BillAmount BIGINT,
  BillPresentedDate DATE,
  DateReceive DATETIME,
  BillStatus TINYINT
);
