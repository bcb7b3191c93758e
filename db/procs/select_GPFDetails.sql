DROP PROCEDURE IF EXISTS select_GPFDetails;
DELIMITER //
CREATE PROCEDURE select_GPFDetails(`@gpfNo` VARCHAR(10), `@gpfSuffix` VARCHAR(5))
BEGIN
  SELECT TokenNo, EmpName, SanctionOrder, SanctionDate, AmtSanctioned, Subs, Refund, wDrawal, BalAmount
  FROM GpfAispfBr WHERE GpfNo = `@gpfNo` AND GpfSuffix = `@gpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;
