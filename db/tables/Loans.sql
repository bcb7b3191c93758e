CREATE TABLE Loans (
  EmpIdNo CHAR(10) NOT NULL,
  EmpIdSuffix CHAR(6) NOT NULL,
  NatureOfLoan VARCHAR(15) NOT NULL,
  SanctionOrderNo INT NOT NULL,
  TotalAmountSanctioned DECIMAL(12,2),
  AmountOfRecovery DECIMAL(12,2),
  NoOfInstallments INT,
  LoanCode VARCHAR(15),
  CommencementOfRecovery VARCHAR(10),
  OrderDate DATETIME,
  PRIMARY KEY (EmpIdNo, EmpIdSuffix, NatureOfLoan, SanctionOrderNo)
);
