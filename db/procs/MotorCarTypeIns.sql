DROP PROCEDURE IF EXISTS MotorCarTypeIns;
DELIMITER //
CREATE PROCEDURE MotorCarTypeIns(`@VechicleType` VARCHAR(5), `@VechicleDesc` VARCHAR(100), `@LoanAmount` INT)
BEGIN
  INSERT INTO MotorCarLoanTypeMas (VechicleType, VechicleDesc, LoanAmount) VALUES (`@VechicleType`, `@VechicleDesc`, `@LoanAmount`);
END //
DELIMITER ;
