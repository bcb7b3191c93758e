DROP PROCEDURE IF EXISTS GetEducationCourseType;
DELIMITER //
CREATE PROCEDURE GetEducationCourseType()
BEGIN
  SELECT CourseType, CourseDesc FROM EducationCourseMas ORDER BY CourseType;
END //
DELIMITER ;
