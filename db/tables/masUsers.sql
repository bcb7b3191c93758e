CREATE TABLE masUsers (
  UserId VARCHAR(10) NOT NULL PRIMARY KEY,
  UserName VARCHAR(50),
  OriginalPassword VARCHAR(50),
  SecondaryPassword VARCHAR(50),
  UserTypeID TINYINT UNSIGNED NOT NULL,
  StatusID VARCHAR(6) NOT NULL,
  TOCode VARCHAR(4) NOT NULL,
  BillAuditSection INT,
  BillAuditSectionUnit INT
);
