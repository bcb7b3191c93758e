DROP PROCEDURE IF EXISTS LookUpMotorCarAdvance;
DELIMITER //
CREATE PROCEDURE LookUpMotorCarAdvance(IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  -- Earlier vehicle advance bills of the subscriber.
  SELECT m.TokenNo, t.VechicleDesc, m.SanctionOrder, m.SanctionDate, c.BillAmount FROM MotorCarAdvBr m
  JOIN CounterStage c ON c.TokenNo = m.TokenNo LEFT JOIN MotorCarLoanTypeMas t ON t.VechicleType = m.LoanNatureID
  WHERE m.GPFNo = `@GPFNo` AND m.GpfSuffix = `@GpfSuffix` ORDER BY m.TokenNo;
END //
DELIMITER ;
