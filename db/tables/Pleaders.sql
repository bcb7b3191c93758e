CREATE TABLE Pleaders (
  CaseNo VARCHAR(20) NOT NULL,
  TokenNo BIGINT NOT NULL,
  Subject VARCHAR(50) NOT NULL,
  `Date` DATETIME,
  Amount DECIMAL(12,2),
  PRIMARY KEY (CaseNo, TokenNo, Subject)
);
