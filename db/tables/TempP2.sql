CREATE TABLE TempP2 (
  TokenNo BIGINT NOT NULL,
  DPCode VARCHAR(15),
  Amount BIGINT,
  Part VARCHAR(10),
  Slno INT,
  remarks VARCHAR(200),
  KEY (TokenNo)
);
