CREATE TABLE ChequeBr (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  NoofCheques INT,
  DdoorInd VARCHAR(2)
);
