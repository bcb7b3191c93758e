CREATE TABLE ReceiptMas (
  VoucherNumber INT NOT NULL PRIMARY KEY,
  VoucherDate DATETIME,
  DoCode VARCHAR(5),
  ReceiptType VARCHAR(2)
);
