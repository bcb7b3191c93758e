CREATE TABLE Awards (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  Name VARCHAR(30),
  `Date` DATETIME,
  Designation VARCHAR(30),
  Department VARCHAR(10),
  AwardType VARCHAR(10),
  Amount DECIMAL(12,2)
);
