CREATE TABLE PensionCatagory (
  CatagoryCode VARCHAR(2) NOT NULL PRIMARY KEY,
  Catagory VARCHAR(50)
);
