CREATE TABLE DesignationCodeMas (
  DepartmentCode VARCHAR(4) NOT NULL,
  DesigCode VARCHAR(4) NOT NULL,
  Designation VARCHAR(100),
  PRIMARY KEY (DepartmentCode, DesigCode)
);
