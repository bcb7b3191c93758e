CREATE TABLE SerialNumber (
  DOCode VARCHAR(5) NOT NULL,
  Prefix VARCHAR(10) NOT NULL DEFAULT '',
  SNumber BIGINT NOT NULL,
  SerialNo VARCHAR(50),
  Flag CHAR(1) DEFAULT 'N',
  PRIMARY KEY (DOCode, Prefix, SNumber)
);
