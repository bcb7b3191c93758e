CREATE TABLE ECSCreditDetails (
  ECSBatch VARCHAR(11) NOT NULL,
  TOCode VARCHAR(4) NOT NULL,
  SettlementDate VARCHAR(200),
  TotalRecords VARCHAR(200),
  TotalAmount VARCHAR(200),
  Status CHAR(1) NOT NULL DEFAULT 'N',
  UserId VARCHAR(50),
  CreditedOn DATETIME,
  ECSChanges CHAR(1),
  PRIMARY KEY (TOCode, ECSBatch)
);
