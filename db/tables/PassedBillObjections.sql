CREATE TABLE PassedBillObjections (
  Pk BIGINT NOT NULL PRIMARY KEY,
  TokenNo BIGINT NOT NULL,
  ObjectionContent LONGTEXT,
  BillType VARCHAR(10),
  UserID VARCHAR(50),
  UserTypeId INT,
  Orders INT,
  AuditLevel INT,
  ObjectionDate DATETIME
);
