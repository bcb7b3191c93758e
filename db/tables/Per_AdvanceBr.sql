CREATE TABLE Per_AdvanceBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  SanctionOrderNo VARCHAR(50),
  SanctionDate VARCHAR(10),
  Article99 VARCHAR(1),
  WorkCode VARCHAR(22),
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
