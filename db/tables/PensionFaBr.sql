CREATE TABLE PensionFaBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  PpoNo VARCHAR(15),
  Name VARCHAR(40),
  BankCode VARCHAR(9),
  FestivalCode INT,
  PensionType TINYINT,
  UserTypeId INT,
  UserID VARCHAR(10)
);
