CREATE TABLE ElectricityBr (
  TokenNo BIGINT NOT NULL,
  OfficeCode VARCHAR(11),
  FromMonth INT,
  PaidYear INT,
  PreviousReading INT,
  CurrentReading INT,
  BillDate VARCHAR(10),
  UserID VARCHAR(10),
  MeterNo VARCHAR(10) NOT NULL,
  ToMonth INT,
  DeptCode VARCHAR(4),
  Amount BIGINT,
  UserTypeId TINYINT UNSIGNED,
  PRIMARY KEY (TokenNo, MeterNo)
);
