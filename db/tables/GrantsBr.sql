CREATE TABLE GrantsBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  SanctionOrder VARCHAR(50),
  SanctionDate VARCHAR(10),
  Grossamt BIGINT,
  Deductionamt BIGINT,
  Totalamt BIGINT,
  drawamt BIGINT,
  balance BIGINT,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
