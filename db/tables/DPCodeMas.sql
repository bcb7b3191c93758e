CREATE TABLE DPCodeMas (
  docode VARCHAR(5) NOT NULL,
  dpcode VARCHAR(15) NOT NULL,
  BillType VARCHAR(2) NOT NULL,
  TOCode VARCHAR(4) NOT NULL,
  PRIMARY KEY (TOCode, docode, dpcode, BillType)
);
