DROP PROCEDURE IF EXISTS Available_Leave;
DELIMITER //
CREATE PROCEDURE Available_Leave(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT EarnedLeave, HalfPayLeave, UnEarnedPersonal, UnEarnedMedical, ExtraordinaryLeave
  FROM PersonalDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;
