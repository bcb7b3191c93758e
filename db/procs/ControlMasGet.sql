DROP PROCEDURE IF EXISTS ControlMasGet;
DELIMITER //
CREATE PROCEDURE ControlMasGet(`@TOCode` VARCHAR(4))
BEGIN
  -- the office's control row, columns in the order the control master page reads them by index
  SELECT Office, Fin_Year, Officer1, Officer2, PaoSto, SPF_Amt, SPF_Refund, Cycle_Advance, FA, bpbudget, RetirementAge, TokenYear,
    StoCode, SubType, Audit_Level, HBAIns, KhadiIns, HillStation, OfficeId, SalEcsSetDate, ecsbatch, NonSalEcssetdate, AcctDate, LastTokenNo,
    TOCode, PassOrderSign1, PassOrderSign2
  FROM ControlMas WHERE TOCode = `@TOCode`;
END //
DELIMITER ;
