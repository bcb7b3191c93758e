DROP PROCEDURE IF EXISTS ControlMasIns;
DELIMITER //
CREATE PROCEDURE ControlMasIns(`@Office` VARCHAR(50), `@Fin_year` VARCHAR(12), `@Officer1` VARCHAR(20), `@Officer2` VARCHAR(20), `@paoSto` VARCHAR(3), `@SPF_Amt` INT, `@SPF_Refund` INT, `@Cycle_Advance` DECIMAL(19,4), `@FA` INT, `@bpbudget` CHAR(1), `@RetirementAge` INT, `@TokenYear` SMALLINT, `@STOCode` VARCHAR(4), `@SubType` VARCHAR(1), `@Audit_Level` INT, `@HBAIns` INT, `@KhadiIns` INT, `@HillFlag` CHAR(1), `@AcctDate` VARCHAR(10), `@LastTokenNo` BIGINT)
BEGIN
  INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, SPF_Amt, SPF_Refund, Cycle_Advance, FA, bpbudget, RetirementAge,
    TokenYear, StoCode, SubType, Audit_Level, HBAIns, KhadiIns, HillStation, AcctDate, LastTokenNo)
  VALUES (`@STOCode`, `@Office`, `@Fin_year`, `@Officer1`, `@Officer2`, `@paoSto`, `@SPF_Amt`, `@SPF_Refund`, `@Cycle_Advance`, `@FA`, `@bpbudget`, `@RetirementAge`,
    `@TokenYear`, `@STOCode`, `@SubType`, `@Audit_Level`, `@HBAIns`, `@KhadiIns`, `@HillFlag`, `@AcctDate`, `@LastTokenNo`);
END //
DELIMITER ;
