DROP PROCEDURE IF EXISTS MedicalBillGetDet;
DELIMITER //
CREATE PROCEDURE MedicalBillGetDet(IN `@TokenNo` BIGINT)
BEGIN
  -- The employees claimed for in a medical reimbursement bill.
  SELECT TokenNo, GPFNo, GpfSuffix, EmpName, Basic, AmtClaimed, AmtSanctioned FROM MedicalBillEmp WHERE TokenNo = `@TokenNo` ORDER BY GPFNo;
END //
DELIMITER ;
