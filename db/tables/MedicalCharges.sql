CREATE TABLE MedicalCharges (
  TokenNo BIGINT NOT NULL,
  GpfNo VARCHAR(10) NOT NULL,
  GpfSuffix VARCHAR(6) NOT NULL,
  `Date` DATETIME,
  ToWhom VARCHAR(20),
  PeriodFrom DATETIME,
  PeriodTo DATETIME,
  Amount DECIMAL(12,2),
  PRIMARY KEY (GpfNo, GpfSuffix, TokenNo)
);
