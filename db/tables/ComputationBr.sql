CREATE TABLE ComputationBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  PpoNo VARCHAR(15),
  Name VARCHAR(40),
  BankCode VARCHAR(9),
  OriginalPension INT,
  CommutedPortion INT,
  Deduction BIGINT,
  PensionType TINYINT UNSIGNED,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
