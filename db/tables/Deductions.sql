CREATE TABLE Deductions (
  EmpIdNo CHAR(10) NOT NULL,
  EmpIdSuffix CHAR(6) NOT NULL,
  DeductionDate DATETIME NOT NULL,
  McNo VARCHAR(10),
  DeductionCode VARCHAR(8) NOT NULL,
  SerialNo INT,
  TokenNo BIGINT,
  TokenDate DATETIME,
  PayMode CHAR(1),
  Amount DECIMAL(12,2),
  Reason VARCHAR(200),
  NoOfDays INT,
  GuideLetterReference VARCHAR(3)
);
