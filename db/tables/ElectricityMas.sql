CREATE TABLE ElectricityMas (
  DOCode VARCHAR(5) NOT NULL,
  OfficeCode VARCHAR(11) NOT NULL,
  MeterNo VARCHAR(10) NOT NULL,
  TOCode VARCHAR(4) NOT NULL,
  OfficeName VARCHAR(50),
  OfficeAdd1 VARCHAR(50),
  OfficeAdd2 VARCHAR(50),
  OfficeAdd3 VARCHAR(50),
  ServiceConnNo VARCHAR(50),
  dept VARCHAR(4),
  PRIMARY KEY (TOCode, DOCode, OfficeCode, MeterNo)
);
