CREATE TABLE DepositRefundBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  DepositNo BIGINT,
  RefundOrderNo VARCHAR(30),
  PaymentDate VARCHAR(10),
  RefAuth VARCHAR(5),
  DateOfRefund VARCHAR(10),
  ToWhom VARCHAR(30),
  DOCode VARCHAR(5),
  DPCode VARCHAR(15),
  RefundAmt BIGINT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
