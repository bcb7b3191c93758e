CREATE TABLE GpfLoanNature (
  NatureCode VARCHAR(1) NOT NULL PRIMARY KEY,
  NatureDesc VARCHAR(100),
  Percentage INT
);
