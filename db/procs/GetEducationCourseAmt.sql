DROP PROCEDURE IF EXISTS GetEducationCourseAmt;
DELIMITER //
CREATE PROCEDURE GetEducationCourseAmt(IN `@CourseType` VARCHAR(5))
BEGIN
  -- The course's admissible advance as "amount,maximum instalments".
  SELECT CONCAT(Amount, ',', MaxInstalments) FROM EducationCourseMas WHERE CourseType = `@CourseType`;
END //
DELIMITER ;
