DROP PROCEDURE IF EXISTS GetMotorCarLoanType;
DELIMITER //
CREATE PROCEDURE GetMotorCarLoanType()
BEGIN
  SELECT VechicleType, VechicleDesc FROM MotorCarLoanTypeMas ORDER BY VechicleType;
END //
DELIMITER ;
