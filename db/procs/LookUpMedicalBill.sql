DROP PROCEDURE IF EXISTS LookUpMedicalBill;
DELIMITER //
CREATE PROCEDURE LookUpMedicalBill(IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  -- Earlier medical reimbursements of the employee.
  SELECT TokenNo, EmpName, AmtClaimed, AmtSanctioned FROM MedicalBillEmp WHERE GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;
