CREATE TABLE GpfLoanPurpose (
  PurposeCode INT NOT NULL PRIMARY KEY,
  PurposeDesc VARCHAR(100)
);
