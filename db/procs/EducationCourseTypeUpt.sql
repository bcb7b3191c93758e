DROP PROCEDURE IF EXISTS EducationCourseTypeUpt;
DELIMITER //
CREATE PROCEDURE EducationCourseTypeUpt(`@CourseType` VARCHAR(5), `@CourseDesc` VARCHAR(100), `@Amount` INT)
BEGIN
  UPDATE EducationCourseMas SET CourseDesc = `@CourseDesc`, Amount = `@Amount` WHERE CourseType = `@CourseType`;
END //
DELIMITER ;
