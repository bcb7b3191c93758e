DROP PROCEDURE IF EXISTS FestivalBRGet;
DELIMITER //
CREATE PROCEDURE FestivalBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT SanctionOrder, SanctionDate, FestivalCode, NumberofPersons, CAuthority, Department FROM FestivalBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
