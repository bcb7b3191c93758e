CREATE TABLE AdjustmentBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  BookAdjustment CHAR(1),
  CreditDPCode VARCHAR(15),
  Prev_TokenNo VARCHAR(15),
  Prev_Tokendt VARCHAR(10),
  Amount BIGINT,
  Type VARCHAR(1),
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
