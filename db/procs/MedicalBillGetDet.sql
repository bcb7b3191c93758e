DROP PROCEDURE IF EXISTS MedicalBillGetDet;
DELIMITER //
CREATE PROCEDURE MedicalBillGetDet(IN `@TokenNo` BIGINT)
BEGIN
  -- The employees claimed for in a medical reimbursement bill.
  CALL MedicalBillGet(`@TokenNo`);
END //
DELIMITER ;
