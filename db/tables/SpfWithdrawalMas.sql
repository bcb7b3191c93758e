CREATE TABLE SpfWithdrawalMas (
  spfid VARCHAR(5) NOT NULL,
  TypeWD VARCHAR(5) NOT NULL,
  WDDesc VARCHAR(100),
  PRIMARY KEY (spfid, TypeWD)
);
