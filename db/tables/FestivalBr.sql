CREATE TABLE FestivalBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  SanctionOrder VARCHAR(50),
  SanctionDate VARCHAR(10),
  FestivalCode VARCHAR(2),
  NumberofPersons INT,
  CAuthority VARCHAR(200),
  Department VARCHAR(200),
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
