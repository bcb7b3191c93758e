CREATE TABLE ReceiptTran (
  VoucherNumber INT NOT NULL,
  DpCode VARCHAR(15) NOT NULL,
  Amount BIGINT,
  PRIMARY KEY (VoucherNumber, DpCode)
);
