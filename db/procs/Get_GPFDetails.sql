DROP PROCEDURE IF EXISTS Get_GPFDetails;
DELIMITER //
CREATE PROCEDURE Get_GPFDetails(`@tokenno` BIGINT)
BEGIN
  SELECT GPFNo AS GpfNo, GpfSuffix FROM CompMiscAdvBr WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GPFNo, GpfSuffix FROM EducationAdvBr WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GpfNo, GpfSuffix FROM MarriageBr WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GPFNo, GpfSuffix FROM MotorCarAdvBr WHERE TokenNo = `@tokenno`;
END //
DELIMITER ;
