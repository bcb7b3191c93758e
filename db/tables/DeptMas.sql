CREATE TABLE DeptMas (
  officecode VARCHAR(4) NOT NULL PRIMARY KEY,
  officename VARCHAR(100)
);
