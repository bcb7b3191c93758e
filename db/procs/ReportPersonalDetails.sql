DROP PROCEDURE IF EXISTS ReportPersonalDetails;
DELIMITER //
CREATE PROCEDURE ReportPersonalDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT EmpIdNo, EmpIdSuffix, EmpName, EmpDesignation, DATE_FORMAT(EmpDOB, '%d/%m/%Y') AS EmpDOB,
    DATE_FORMAT(EmpDOR, '%d/%m/%Y') AS EmpDOR, DATE_FORMAT(EmpDCS, '%d/%m/%Y') AS EmpDCS, HomeTown
  FROM PersonalDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;
