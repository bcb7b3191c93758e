CREATE TABLE PayBill (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  BillMonth INT,
  BillYear INT,
  Gross BIGINT,
  Deductions BIGINT,
  PTax BIGINT,
  NSDTotal BIGINT,
  BillType VARCHAR(1),
  ToMonth INT,
  ToYear INT,
  NOdays INT,
  Rate INT,
  UserTypeId INT,
  UserID VARCHAR(10)
);
