CREATE TABLE Query (
  BillType VARCHAR(6) NOT NULL,
  Orders INT NOT NULL,
  Stage CHAR(1) NOT NULL,
  Descr VARCHAR(500),
  Descr1 VARCHAR(500),
  Descr2 VARCHAR(500),
  Descr3 VARCHAR(500),
  Rules VARCHAR(500),
  display CHAR(1),
  Id INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (BillType, Stage, Orders),
  UNIQUE KEY (Id)
);
