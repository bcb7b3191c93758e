DROP PROCEDURE IF EXISTS select_SCRRegister;
DELIMITER //
CREATE PROCEDURE select_SCRRegister()
BEGIN
  SELECT TokenNo, DATE_FORMAT(BillPresentedDate, '%d/%m/%Y') AS `Date`, GONO, DATE_FORMAT(GODate, '%d/%m/%Y') AS GODate, SanctionAmount, PaidAmount, Subject
  FROM SCRRegister ORDER BY TokenNo;
END //
DELIMITER ;
