DROP PROCEDURE IF EXISTS Update_Leave;
DELIMITER //
CREATE PROCEDURE Update_Leave(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@EarnedLeave` INT, `@HalfPayLeave` INT, `@UnEarnedPersonal` INT, `@UnEarnedMedical` INT, `@ExtraordinaryLeave` INT)
BEGIN
  UPDATE PersonalDetails SET EarnedLeave = `@EarnedLeave`, HalfPayLeave = `@HalfPayLeave`, UnEarnedPersonal = `@UnEarnedPersonal`,
    UnEarnedMedical = `@UnEarnedMedical`, ExtraordinaryLeave = `@ExtraordinaryLeave`
  WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;
