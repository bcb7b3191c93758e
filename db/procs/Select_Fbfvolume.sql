DROP PROCEDURE IF EXISTS Select_Fbfvolume;
DELIMITER //
CREATE PROCEDURE Select_Fbfvolume(`@GPFNo` CHAR(10), `@gpfSuffix` CHAR(6))
BEGIN
  SELECT TokenNo, SanctionOrder, SanctionDate, TypeofClaim, BillAmount, DeathDate FROM FbfBr
  WHERE GPFNo = `@GPFNo` AND GpfSuffix = `@gpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;
