CREATE TABLE DepartmentMas (
  DepartmentCode VARCHAR(4) NOT NULL PRIMARY KEY,
  DepartmentName VARCHAR(100)
);
