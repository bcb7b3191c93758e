CREATE TABLE EBMeterMas (
  OfficeCode VARCHAR(11) NOT NULL,
  MeterNo VARCHAR(10) NOT NULL,
  PRIMARY KEY (OfficeCode, MeterNo)
);
