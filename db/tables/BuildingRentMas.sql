CREATE TABLE BuildingRentMas (
  DOCode VARCHAR(5) NOT NULL,
  OfficeCode VARCHAR(11) NOT NULL,
  TOCode VARCHAR(4) NOT NULL,
  OfficeName VARCHAR(50),
  OfficeAdd1 VARCHAR(50),
  OfficeAdd2 VARCHAR(50),
  OfficeAdd3 VARCHAR(50),
  Sqft DECIMAL(10,2),
  Rent INT,
  It INT,
  PeriodFrom VARCHAR(10),
  PeriodTo VARCHAR(10),
  PRIMARY KEY (TOCode, DOCode, OfficeCode)
);
