CREATE TABLE LoanAdvanceLimit (
  LoanNatureID VARCHAR(5) NOT NULL PRIMARY KEY,
  MinBasic BIGINT,
  MaxAmount BIGINT,
  MaxInstalments INT
);
