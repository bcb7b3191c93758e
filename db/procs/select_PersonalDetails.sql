DROP PROCEDURE IF EXISTS select_PersonalDetails;
DELIMITER //
CREATE PROCEDURE select_PersonalDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT EmpName, EmpDesignation, EmpPay, DATE_FORMAT(EmpDOB, '%d/%m/%Y'), DATE_FORMAT(EmpDCS, '%d/%m/%Y'), DATE_FORMAT(EmpDOR, '%d/%m/%Y'),
    DATE_FORMAT(EmpDOI, '%d/%m/%Y'), DATE_FORMAT(EmpUpto, '%d/%m/%Y'), EmpDPCode, EmpPerm, HomeTown, ServiceType, CAST(EarnedLeave AS CHAR),
    CAST(UnEarnedPersonal AS CHAR), CAST(UnEarnedMedical AS CHAR), CAST(HalfPayLeave AS CHAR), CAST(ExtraordinaryLeave AS CHAR), Dept
  FROM PersonalDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;
