DROP PROCEDURE IF EXISTS MedicalBillGetBrAmtSanctioned;
DELIMITER //
CREATE PROCEDURE MedicalBillGetBrAmtSanctioned(IN `@TokenNo` BIGINT)
BEGIN
  -- Returns (through @__ret) the total sanctioned to the bill's employees.
  SET @__ret = (SELECT IFNULL(SUM(AmtSanctioned), 0) FROM MedicalBillEmp WHERE TokenNo = `@TokenNo`);
END //
DELIMITER ;
