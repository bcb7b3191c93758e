CREATE TABLE ControlMas (
  TOCode VARCHAR(4) NOT NULL PRIMARY KEY,
  Office VARCHAR(100),
  Fin_Year VARCHAR(9),
  Officer1 VARCHAR(50),
  Officer2 VARCHAR(50),
  PaoSto VARCHAR(3),
  StoCode VARCHAR(5),
  Audit_Level INT,
  PassOrderSign1 VARCHAR(100),
  PassOrderSign2 VARCHAR(100),
  HillStation VARCHAR(1),
  bpbudget VARCHAR(1),
  TokenYear SMALLINT
);
