DROP PROCEDURE IF EXISTS BillReturnGet;
DELIMITER //
CREATE PROCEDURE BillReturnGet(IN `@TokenNo` BIGINT)
BEGIN
  -- A bill the auditors rejected (status 23), which the counter may hand back to the department.
  SELECT c.TokenNo, c.DOCode, c.DPCode, c.BillAmount, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS PresentedDate, t.BillDesc
  FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  WHERE c.TokenNo = `@TokenNo` AND c.BillStatus = 23;
END //
DELIMITER ;
