CREATE TABLE VolumePages (
  BillType VARCHAR(6) NOT NULL,
  DPCode VARCHAR(15),
  SlNo INT NOT NULL,
  VolumeDesc VARCHAR(50),
  FormUrl VARCHAR(200),
  PRIMARY KEY (BillType, SlNo)
);
