DROP PROCEDURE IF EXISTS GetOSRegister;
DELIMITER //
CREATE PROCEDURE GetOSRegister(`@tokenno` BIGINT)
BEGIN
  SELECT DATE_FORMAT(PresentedDate, '%d/%m/%Y') AS BillPresentedDate, BillAmount, DOCode FROM CounterStage WHERE TokenNo = `@tokenno`;
END //
DELIMITER ;
