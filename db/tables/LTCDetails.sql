CREATE TABLE LTCDetails (
  EmpIdNo CHAR(10) NOT NULL,
  EmpIdSuffix CHAR(6) NOT NULL,
  LTCNo CHAR(4) NOT NULL,
  BlockYear VARCHAR(15),
  OrderNo VARCHAR(30),
  OrderDate DATETIME,
  Place VARCHAR(20),
  Nature VARCHAR(1),
  FromDate DATETIME,
  ToDate DATETIME,
  LtcAvailed VARCHAR(2),
  Description VARCHAR(100),
  PRIMARY KEY (EmpIdNo, EmpIdSuffix, LTCNo)
);
