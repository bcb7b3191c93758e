DROP PROCEDURE IF EXISTS MedicalBillGet;
DELIMITER //
CREATE PROCEDURE MedicalBillGet(IN `@TokenNo` BIGINT)
BEGIN
  -- The employees claimed for in a medical reimbursement bill.
  SELECT TokenNo, GPFNo, GpfSuffix, EmpName, Basic, AmtClaimed, AmtSanctioned FROM MedicalBillEmp WHERE TokenNo = `@TokenNo` ORDER BY GPFNo;
END //
DELIMITER ;
