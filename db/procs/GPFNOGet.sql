DROP PROCEDURE IF EXISTS GPFNOGet;
DELIMITER //
CREATE PROCEDURE GPFNOGet(`@tokenno` BIGINT)
BEGIN
  SELECT GpfNo, GpfSuffix FROM GpfAispfBr WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GPFNo, GpfSuffix FROM FbfBr WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GPFNo, GpfSuffix FROM SpfMas WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GPFNo, GpfSuffix FROM TourAdvanceBr WHERE TokenNo = `@tokenno`
  UNION ALL SELECT GPFNo, GpfSuffix FROM MedicalBillEmp WHERE TokenNo = `@tokenno`;
END //
DELIMITER ;
