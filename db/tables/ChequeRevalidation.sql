CREATE TABLE ChequeRevalidation (
  TokenNo BIGINT NOT NULL,
  ChequeNo VARCHAR(10) NOT NULL,
  DOCode VARCHAR(5),
  TOCode VARCHAR(4),
  Reason VARCHAR(200),
  UserId VARCHAR(20),
  RevalidatedOn DATETIME,
  Printed TINYINT NOT NULL DEFAULT 0
);
