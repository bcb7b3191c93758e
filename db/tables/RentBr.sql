CREATE TABLE RentBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  OfficeCode VARCHAR(11),
  MonthFrom INT,
  YearFrom INT,
  MonthTo INT,
  YearTo INT,
  ITax INT,
  rentamt INT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
