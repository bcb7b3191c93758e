DROP PROCEDURE IF EXISTS Select_Spfvolume;
DELIMITER //
CREATE PROCEDURE Select_Spfvolume(`@GPFNo` CHAR(10), `@gpfSuffix` CHAR(6))
BEGIN
  SELECT TokenNo, SanctionOrder, SanctionDate, spfid, TypeWD FROM SpfMas
  WHERE GPFNo = `@GPFNo` AND GpfSuffix = `@gpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;
