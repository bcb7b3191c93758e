CREATE TABLE tempP4 (
  TokenNo BIGINT NOT NULL,
  Nature VARCHAR(1),
  DPCode VARCHAR(15),
  Amount BIGINT,
  SlNo INT,
  KEY (TokenNo)
);
