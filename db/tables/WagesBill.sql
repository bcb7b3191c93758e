CREATE TABLE WagesBill (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  BillMonth INT,
  BillYear INT,
  Gross INT,
  Deductions INT,
  BillType VARCHAR(1),
  UserTypeId INT,
  UserID VARCHAR(10)
);
