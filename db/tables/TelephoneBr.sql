CREATE TABLE TelephoneBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  OfficeCode VARCHAR(10),
  PaidMonth INT,
  PaidYear INT,
  PreviousReading BIGINT,
  CurrentReading BIGINT,
  BillDate VARCHAR(10),
  ChallanNo VARCHAR(20),
  ChallanDate VARCHAR(10),
  ChallanAmount BIGINT,
  TelephoneNo VARCHAR(12),
  DuplicateFlag CHAR(1),
  ChallanFlag CHAR(1),
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
