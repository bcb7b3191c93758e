CREATE TABLE MedicalBillEmp (
  TokenNo BIGINT NOT NULL,
  GPFNo VARCHAR(20) NOT NULL,
  GpfSuffix VARCHAR(5) NOT NULL,
  EmpName VARCHAR(100),
  Basic BIGINT,
  AmtClaimed BIGINT,
  AmtSanctioned BIGINT,
  PRIMARY KEY (TokenNo, GPFNo, GpfSuffix)
);
