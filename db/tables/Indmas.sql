CREATE TABLE Indmas (
  Indcode VARCHAR(10) NOT NULL,
  TOCode VARCHAR(4) NOT NULL,
  Indname VARCHAR(100),
  cheque1 VARCHAR(100),
  cheque2 VARCHAR(100),
  PRIMARY KEY (TOCode, Indcode)
);
