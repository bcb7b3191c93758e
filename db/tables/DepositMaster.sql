CREATE TABLE DepositMaster (
  DepositNo BIGINT NOT NULL PRIMARY KEY,
  RemittersName VARCHAR(50),
  Deposit_Type VARCHAR(20),
  DepositDate DATE,
  DepositAmount BIGINT,
  BankChallanNumber VARCHAR(17),
  DPCode VARCHAR(15),
  RefAuthority VARCHAR(30),
  DepositPlace VARCHAR(30),
  Purpose VARCHAR(50),
  TOCode VARCHAR(4)
);
