DROP PROCEDURE IF EXISTS EducationCourseTypeGet;
DELIMITER //
CREATE PROCEDURE EducationCourseTypeGet()
BEGIN
  SELECT CourseType, CourseDesc, Amount AS Amount FROM EducationCourseMas ORDER BY CourseType;
END //
DELIMITER ;
