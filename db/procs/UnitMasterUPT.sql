DROP PROCEDURE IF EXISTS UnitMasterUPT;
DELIMITER //
CREATE PROCEDURE UnitMasterUPT(`@UnitCode` SMALLINT, `@Desc` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE UnitMaster SET UnitDESC = `@Desc` WHERE UnitCode = `@UnitCode` AND TOCode = `@TOCode` AND `@Desc` <> ''
    AND NOT EXISTS (SELECT 1 FROM (SELECT UnitCode FROM UnitMaster WHERE TOCode = `@TOCode` AND UnitDESC = `@Desc` AND UnitCode <> `@UnitCode`) d);
END //
DELIMITER ;
