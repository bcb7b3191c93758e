DROP PROCEDURE IF EXISTS Get_GPFDetails;
DELIMITER //
CREATE PROCEDURE Get_GPFDetails(`@tokenno` BIGINT)
BEGIN
  SELECT GPFNo, GpfSuffix, SanctionOrder, SanctionDate, NULL AS LtcBlockYear, NoofInstallments FROM CompMiscAdvBr WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GPFNo, GpfSuffix, SanctionOrder, SanctionDate, NULL, NoofInstallments FROM EducationAdvBr WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GpfNo, GpfSuffix, SanctionOrder, SanctionDate, BlockYear, NULL FROM LtcAdvBillBr WHERE TokenNo = `@tokenno`;
END //
DELIMITER ;
