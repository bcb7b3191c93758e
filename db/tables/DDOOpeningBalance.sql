CREATE TABLE DDOOpeningBalance (
  TOCode VARCHAR(4) NOT NULL,
  DOCode VARCHAR(5) NOT NULL,
  dpcode14 VARCHAR(15) NOT NULL,
  `Month` TINYINT NOT NULL,
  `Year` SMALLINT NOT NULL,
  OpenBalance DECIMAL(18,2),
  PRIMARY KEY (TOCode, DOCode, dpcode14, `Month`, `Year`)
);
