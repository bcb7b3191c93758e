CREATE TABLE CounterStage (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  TOCode VARCHAR(4),
  DPCode VARCHAR(15),
  DOCode VARCHAR(5),
  BillType VARCHAR(6),
  BillAmount BIGINT,
  CounterID INT,
  CounterUserId VARCHAR(50),
  SerialNo VARCHAR(50),
  ecs VARCHAR(1),
  Lnkcode VARCHAR(15),
  BAS_UNIT INT,
  BillStatus INT,
  PresentedDate DATETIME,
  passeddate DATETIME,
  ecsbatch VARCHAR(11),
  BillMode CHAR(1)
);
