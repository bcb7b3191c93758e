CREATE TABLE Audit_Reverteddetails (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TokenNo BIGINT,
  BillAmount BIGINT,
  Old_EcsBatch VARCHAR(11),
  Old_Billstatus VARCHAR(2),
  Old_SettlementDate VARCHAR(8),
  New_Billstatus VARCHAR(2),
  `User` VARCHAR(50),
  Remarks VARCHAR(200),
  machine_ip VARCHAR(100),
  RevertedDate DATETIME DEFAULT CURRENT_TIMESTAMP
);
