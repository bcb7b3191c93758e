DROP PROCEDURE IF EXISTS MotorCarTypeUpt;
DELIMITER //
CREATE PROCEDURE MotorCarTypeUpt(`@VechicleType` VARCHAR(5), `@VechicleDesc` VARCHAR(100), `@LoanAmount` INT)
BEGIN
  UPDATE MotorCarLoanTypeMas SET VechicleDesc = `@VechicleDesc`, LoanAmount = `@LoanAmount` WHERE VechicleType = `@VechicleType`;
END //
DELIMITER ;
