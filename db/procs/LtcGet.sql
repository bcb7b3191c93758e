DROP PROCEDURE IF EXISTS LtcGet;
DELIMITER //
CREATE PROCEDURE LtcGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT GpfNo, GpfSuffix, SanctionOrder, SanctionDate, Basic, BlockYear, AdvDrawn, Code FROM LtcAdvBillBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
