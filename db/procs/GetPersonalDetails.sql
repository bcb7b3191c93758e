DROP PROCEDURE IF EXISTS GetPersonalDetails;
DELIMITER //
CREATE PROCEDURE GetPersonalDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT EmpIdNo, EmpIdSuffix, EmpName, DATE_FORMAT(EmpDCS, '%d/%m/%Y') AS EmpDCS, DATE_FORMAT(EmpDOR, '%d/%m/%Y') AS EmpDOR, ServiceType,
    EarnedLeave, UnEarnedPersonal, UnEarnedMedical, HalfPayLeave, ExtraordinaryLeave
  FROM PersonalDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;
