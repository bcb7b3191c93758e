CREATE TABLE EducationCourseMas (
  CourseType VARCHAR(5) NOT NULL PRIMARY KEY,
  CourseDesc VARCHAR(100),
  Amount INT,
  MaxInstalments INT
);
