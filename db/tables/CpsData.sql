CREATE TABLE CpsData (
  Cid BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TokenNo BIGINT NOT NULL,
  Cpsno VARCHAR(15),
  Suffix VARCHAR(10),
  CMonth INT,
  Cyear INT,
  Billmonth INT,
  Billyear INT,
  Amount BIGINT,
  KEY (TokenNo)
);
