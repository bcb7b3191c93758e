CREATE TABLE WaterBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  OfficeCode VARCHAR(11),
  MeterNo VARCHAR(10),
  PaidMonth INT,
  PaidYear INT,
  PreviousReading INT,
  CurrentReading INT,
  BillDate VARCHAR(10),
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
