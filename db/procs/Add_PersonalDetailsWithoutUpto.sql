DROP PROCEDURE IF EXISTS Add_PersonalDetailsWithoutUpto;
DELIMITER //
CREATE PROCEDURE Add_PersonalDetailsWithoutUpto(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@EmpName` VARCHAR(40), `@EmpDesig` VARCHAR(30), `@EmpPay` VARCHAR(20), `@EmpDob` DATETIME, `@EmpDcs` DATETIME, `@EmpDor` DATETIME, `@EmpDoi` DATETIME, `@EmpPerm` VARCHAR(1), `@Empdpcode` VARCHAR(15), `@HomeTown` VARCHAR(20), `@ServiceType` VARCHAR(1), `@EarnedLeave` INT, `@UnEarnedPersonal` INT, `@UnEarnedMedical` INT, `@HalfPayLeave` INT, `@ExtraordinaryLeave` INT, `@Dept` VARCHAR(30))
BEGIN
  INSERT INTO PersonalDetails (EmpIdNo, EmpIdSuffix, EmpName, EmpDesignation, EmpPay, EmpDOB, EmpDCS, EmpDOR, EmpDOI, EmpPerm, EmpUpto, EmpDPCode, HomeTown,
    ServiceType, EarnedLeave, UnEarnedPersonal, UnEarnedMedical, HalfPayLeave, ExtraordinaryLeave, Dept)
  VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@EmpName`, `@EmpDesig`, `@EmpPay`, `@EmpDob`, `@EmpDcs`, `@EmpDor`, `@EmpDoi`, `@EmpPerm`, NULL, `@Empdpcode`, `@HomeTown`,
    `@ServiceType`, `@EarnedLeave`, `@UnEarnedPersonal`, `@UnEarnedMedical`, `@HalfPayLeave`, `@ExtraordinaryLeave`, `@Dept`)
  ON DUPLICATE KEY UPDATE EmpName = `@EmpName`, EmpDesignation = `@EmpDesig`, EmpPay = `@EmpPay`, EmpDOB = `@EmpDob`, EmpDCS = `@EmpDcs`, EmpDOR = `@EmpDor`,
    EmpDOI = `@EmpDoi`, EmpPerm = `@EmpPerm`, EmpUpto = NULL, EmpDPCode = `@Empdpcode`, HomeTown = `@HomeTown`, ServiceType = `@ServiceType`,
    EarnedLeave = `@EarnedLeave`, UnEarnedPersonal = `@UnEarnedPersonal`, UnEarnedMedical = `@UnEarnedMedical`, HalfPayLeave = `@HalfPayLeave`,
    ExtraordinaryLeave = `@ExtraordinaryLeave`, Dept = `@Dept`;
END //
DELIMITER ;
