DROP PROCEDURE IF EXISTS refp3Upt;
DELIMITER //
CREATE PROCEDURE refp3Upt(`@Code` INT, `@DPCode` VARCHAR(200), `@RsaNo` VARCHAR(200), `@SubDisp` VARCHAR(200), `@Subject` VARCHAR(200), `@Order` INT, `@Desc` VARCHAR(200))
BEGIN
  UPDATE RefP3 SET DPCode = `@DPCode`, RsaNo = `@RsaNo`, SubDisp = `@SubDisp`, Subject = `@Subject`, `Order` = `@Order`, `Desc` = `@Desc` WHERE Code = `@Code`;
END //
DELIMITER ;
