CREATE TABLE ReceiptTypeMas (
  ReceiptTypeCode VARCHAR(2) NOT NULL PRIMARY KEY,
  ReceiptType VARCHAR(50)
);
