DROP PROCEDURE IF EXISTS MotorCarTypeGet;
DELIMITER //
CREATE PROCEDURE MotorCarTypeGet()
BEGIN
  SELECT VechicleType, VechicleDesc, LoanAmount AS LoanAmount FROM MotorCarLoanTypeMas ORDER BY VechicleType;
END //
DELIMITER ;
