CREATE TABLE AMBillRecords (
  Kind CHAR(1) NOT NULL,
  BillNo BIGINT NOT NULL,
  AMDate DATE NOT NULL,
  AMDestSign CHAR(1),
  Nature VARCHAR(1),
  DOCode VARCHAR(5),
  DPCode VARCHAR(15),
  GPay BIGINT,
  Deduction BIGINT,
  NPay BIGINT,
  CopiedOn DATETIME,
  PRIMARY KEY (Kind, BillNo, AMDate)
);
