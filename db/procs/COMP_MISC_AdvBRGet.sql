DROP PROCEDURE IF EXISTS COMP_MISC_AdvBRGet;
DELIMITER //
CREATE PROCEDURE COMP_MISC_AdvBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT a.TokenNo, a.GPFNo, a.GpfSuffix, a.SanctionOrder, a.SanctionDate, c.BillSub1, a.Basic, a.Name, a.Designation, a.LoanAmount, a.NoofInstallments
  FROM CompMiscAdvBr a JOIN CounterStage c ON c.TokenNo = a.TokenNo WHERE a.TokenNo = `@TokenNo`;
END //
DELIMITER ;
