DROP PROCEDURE IF EXISTS refp3Ins;
DELIMITER //
CREATE PROCEDURE refp3Ins(`@Code` VARCHAR(200), `@DPCode` VARCHAR(200), `@RsaNo` VARCHAR(200), `@SubDisp` VARCHAR(200), `@Subject` VARCHAR(200), `@Order` INT, `@Desc` VARCHAR(200))
BEGIN
  INSERT INTO RefP3 (Code, DPCode, RsaNo, SubDisp, Subject, `Order`, `Desc`) VALUES (`@Code`, `@DPCode`, `@RsaNo`, `@SubDisp`, `@Subject`, `@Order`, `@Desc`);
END //
DELIMITER ;
