CREATE TABLE DcrgBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  PPONumber VARCHAR(15),
  Name VARCHAR(40),
  SanctionOrderNo VARCHAR(50),
  SanctionDate VARCHAR(10),
  DateOfRetirement VARCHAR(10),
  DateOfDeath VARCHAR(10),
  Deduction INT,
  DCRGType CHAR(1),
  PensionType TINYINT UNSIGNED,
  UserTypeId TINYINT UNSIGNED,
  UserID VARCHAR(10)
);
