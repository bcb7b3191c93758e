CREATE TABLE FestivalAdvanceAmt (
  TOCode VARCHAR(4) NOT NULL PRIMARY KEY,
  Amount INT
);
