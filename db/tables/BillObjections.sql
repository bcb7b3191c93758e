CREATE TABLE BillObjections (
  Pk BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TokenNo BIGINT NOT NULL,
  ObjectionContent LONGTEXT,
  BillType VARCHAR(10),
  UserID VARCHAR(50),
  UserTypeId INT,
  Orders INT,
  AuditLevel INT,
  ObjectionDate DATETIME
);
