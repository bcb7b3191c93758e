CREATE TABLE SCRRegister (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  BillPresentedDate DATETIME,
  GONO VARCHAR(10),
  GODate DATETIME,
  SanctionAmount DECIMAL(12,2),
  PaidAmount DECIMAL(12,2),
  Subject VARCHAR(150)
);
