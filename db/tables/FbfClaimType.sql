CREATE TABLE FbfClaimType (
  TypeofClaim CHAR(1) NOT NULL PRIMARY KEY,
  Cdesc VARCHAR(50),
  ClaimAmount BIGINT
);
