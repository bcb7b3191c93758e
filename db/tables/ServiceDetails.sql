CREATE TABLE ServiceDetails (
  EmpIdNo CHAR(10) NOT NULL,
  EmpIdSuffix CHAR(6) NOT NULL,
  PostNo CHAR(4) NOT NULL,
  PostName VARCHAR(30),
  FromDate DATETIME,
  FromSession VARCHAR(2),
  ToDate DATETIME,
  ToSession VARCHAR(2),
  Place VARCHAR(30),
  OrderNo VARCHAR(30),
  OrderDate DATETIME,
  Substance VARCHAR(30),
  BasicPay VARCHAR(15),
  PRIMARY KEY (EmpIdNo, EmpIdSuffix, PostNo)
);
