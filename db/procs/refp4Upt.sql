DROP PROCEDURE IF EXISTS refp4Upt;
DELIMITER //
CREATE PROCEDURE refp4Upt(`@Code` INT, `@DPCode` VARCHAR(200), `@Subject` VARCHAR(200), `@Desc` VARCHAR(200), `@Order` VARCHAR(200))
BEGIN
  UPDATE RefP4 SET DPCode = `@DPCode`, Subject = `@Subject`, `Desc` = `@Desc`, `Order` = `@Order` WHERE Code = `@Code`;
END //
DELIMITER ;
