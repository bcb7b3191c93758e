DROP PROCEDURE IF EXISTS ControlMasUpt;
DELIMITER //
CREATE PROCEDURE ControlMasUpt(`@Office` VARCHAR(50), `@Fin_year` VARCHAR(12), `@Officer1` VARCHAR(20), `@Officer2` VARCHAR(20), `@paoSto` VARCHAR(3), `@SPF_Amt` INT, `@SPF_Refund` INT, `@Cycle_Advance` DECIMAL(19,4), `@FA` INT, `@bpbudget` CHAR(1), `@RetirementAge` INT, `@TokenYear` SMALLINT, `@STOCode` VARCHAR(4), `@SubType` VARCHAR(1), `@Audit_Level` INT, `@HBAIns` INT, `@KhadiIns` INT, `@HillFlag` CHAR(1), `@OfficeId` INT, `@AcctDate` VARCHAR(10), `@LastTokenNo` BIGINT)
BEGIN
  UPDATE ControlMas SET Office = `@Office`, Fin_Year = `@Fin_year`, Officer1 = `@Officer1`, Officer2 = `@Officer2`, PaoSto = `@paoSto`,
    SPF_Amt = `@SPF_Amt`, SPF_Refund = `@SPF_Refund`, Cycle_Advance = `@Cycle_Advance`, FA = `@FA`, bpbudget = `@bpbudget`,
    RetirementAge = `@RetirementAge`, TokenYear = `@TokenYear`, StoCode = `@STOCode`, SubType = `@SubType`, Audit_Level = `@Audit_Level`,
    HBAIns = `@HBAIns`, KhadiIns = `@KhadiIns`, HillStation = `@HillFlag`, AcctDate = `@AcctDate`, LastTokenNo = `@LastTokenNo`
  WHERE OfficeId = `@OfficeId`;
END //
DELIMITER ;
