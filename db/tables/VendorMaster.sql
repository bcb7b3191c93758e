CREATE TABLE VendorMaster (
  code DECIMAL(8,0) NOT NULL PRIMARY KEY,
  name VARCHAR(50),
  address1 VARCHAR(50),
  address2 VARCHAR(50),
  address3 VARCHAR(50),
  city VARCHAR(50),
  pincode CHAR(6)
);
