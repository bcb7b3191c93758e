DROP PROCEDURE IF EXISTS GetGPFReccnt_Ralbeto;
DELIMITER //
CREATE PROCEDURE GetGPFReccnt_Ralbeto(IN `@GPFNo` VARCHAR(15), IN `@GPFSuffix` VARCHAR(5), IN `@BillNature` VARCHAR(1), IN `@TokenNo` BIGINT, IN `@SanctionDate` DATETIME)
BEGIN
  -- Other bills drawing the same advance or withdrawal (same nature and sanction date) for the subscriber, returned.
  SET @__ret = (SELECT COUNT(*) FROM GpfAispfBr WHERE GpfNo = `@GPFNo` AND GpfSuffix = `@GPFSuffix` AND BillNature = `@BillNature`
    AND SanctionDate = DATE(`@SanctionDate`) AND TokenNo <> `@TokenNo`);
END //
DELIMITER ;
