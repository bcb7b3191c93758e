DROP PROCEDURE IF EXISTS EducationCourseTypeIns;
DELIMITER //
CREATE PROCEDURE EducationCourseTypeIns(`@CourseType` VARCHAR(5), `@CourseDesc` VARCHAR(100), `@Amount` INT)
BEGIN
  INSERT INTO EducationCourseMas (CourseType, CourseDesc, Amount) VALUES (`@CourseType`, `@CourseDesc`, `@Amount`);
END //
DELIMITER ;
