DROP PROCEDURE IF EXISTS SpecialProvidentFundBRGet;
DELIMITER //
CREATE PROCEDURE SpecialProvidentFundBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT GPFNo, GpfSuffix, SanctionOrder, SanctionDate, spfid, TypeWD FROM SpfMas WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
