DROP PROCEDURE IF EXISTS Get_MedicalBill;
DELIMITER //
CREATE PROCEDURE Get_MedicalBill(`@tokenno` BIGINT)
BEGIN
  SELECT e.GPFNo, e.GpfSuffix, DATE_FORMAT(c.PresentedDate, '%m/%d/%Y') AS BillPresentedDate, e.AmtSanctioned
  FROM CounterStage c JOIN MedicalBillEmp e ON e.TokenNo = c.TokenNo WHERE c.TokenNo = `@tokenno`;
END //
DELIMITER ;
