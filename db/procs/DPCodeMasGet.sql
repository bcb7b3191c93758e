DROP PROCEDURE IF EXISTS DPCodeMasGet;
DELIMITER //
CREATE PROCEDURE DPCodeMasGet(`@tocode` VARCHAR(4))
BEGIN
  SELECT docode, dpcode, BillType, TOCode FROM DPCodeMas WHERE TOCode = `@tocode` ORDER BY docode, dpcode;
END //
DELIMITER ;
