CREATE TABLE TAVolume (
  GpfNo VARCHAR(10) NOT NULL,
  GpfSuffix VARCHAR(6) NOT NULL,
  TokenNo BIGINT NOT NULL,
  `Date` DATETIME,
  FromDate DATETIME,
  Amount DECIMAL(12,2),
  ToDate DATETIME,
  PlaceOfvisit VARCHAR(230),
  PRIMARY KEY (GpfNo, GpfSuffix, TokenNo)
);
