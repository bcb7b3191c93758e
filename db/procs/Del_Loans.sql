DROP PROCEDURE IF EXISTS Del_Loans;
DELIMITER //
CREATE PROCEDURE Del_Loans(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@NatureOfLoan` CHAR(15), `@SanctionOrderNo` INT)
BEGIN
  DELETE FROM Loans WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND NatureOfLoan = `@NatureOfLoan` AND SanctionOrderNo = `@SanctionOrderNo`;
END //
DELIMITER ;
