DROP PROCEDURE IF EXISTS MarriageLoanGet;
DELIMITER //
CREATE PROCEDURE MarriageLoanGet(`@TokenNo` BIGINT)
BEGIN
  SELECT GpfNo, GpfSuffix, Name, Designation, SanctionOrderNo, SanctionDate, Sex, ToWhom, MarriageDate, AmtSanctioned, NoofInstallments
  FROM MarriageBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
