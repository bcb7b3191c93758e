CREATE TABLE TelephoneMas (
  DOCode VARCHAR(5) NOT NULL,
  OfficeCode VARCHAR(20) NOT NULL,
  TOCode VARCHAR(4) NOT NULL,
  OfficeName VARCHAR(50),
  OfficeAdd1 VARCHAR(50),
  OfficeAdd2 VARCHAR(50),
  OfficeAdd3 VARCHAR(50),
  TelephoneNo VARCHAR(10),
  MaxCalls INT,
  MaxAmount INT,
  Group_Ind CHAR(1),
  Resi_Office_Cell CHAR(1),
  No_of_telephones INT,
  PRIMARY KEY (TOCode, DOCode, OfficeCode)
);
