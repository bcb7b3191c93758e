CREATE TABLE LeaveDetails (
  EmpIdNo CHAR(10) NOT NULL,
  EmpIdSuffix CHAR(6) NOT NULL,
  OrderNo INT NOT NULL,
  KindOfLeave VARCHAR(15),
  OrderDate DATETIME,
  GrantedFrom DATETIME,
  GrantedTo DATETIME,
  GazettePage VARCHAR(50),
  Post VARCHAR(20),
  Station VARCHAR(25),
  AdmissibleDays INT,
  Remarks VARCHAR(100),
  PRIMARY KEY (EmpIdNo, EmpIdSuffix, OrderNo)
);
