CREATE TABLE OSDetailed (
  TokenNo_Det BIGINT NOT NULL PRIMARY KEY,
  Adv_TokenNo BIGINT,
  ChallenNo BIGINT,
  Amount_Det DECIMAL(12,2),
  `Date` DATETIME,
  Challen_Amt DECIMAL(12,2),
  ExcessPayment DECIMAL(12,2),
  AdjustmentDate DATETIME
);
