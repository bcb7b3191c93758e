CREATE TABLE EmpObjections (
  EmpIdNo CHAR(10) NOT NULL,
  EmpIdSuffix CHAR(6) NOT NULL,
  ObjectionNo INT NOT NULL,
  Descript VARCHAR(50),
  PRIMARY KEY (EmpIdNo, EmpIdSuffix, ObjectionNo)
);
