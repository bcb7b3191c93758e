DROP PROCEDURE IF EXISTS UnitMasterINS;
DELIMITER //
CREATE PROCEDURE UnitMasterINS(`@Desc` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO UnitMaster (UnitCode, UnitDESC, TOCode)
  SELECT IFNULL(MAX(UnitCode), 0) + 1, `@Desc`, `@TOCode` FROM UnitMaster WHERE TOCode = `@TOCode`
  HAVING `@Desc` <> '' AND NOT EXISTS (SELECT 1 FROM UnitMaster WHERE TOCode = `@TOCode` AND UnitDESC = `@Desc`);
END //
DELIMITER ;
