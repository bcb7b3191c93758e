DROP PROCEDURE IF EXISTS refp4Ins;
DELIMITER //
CREATE PROCEDURE refp4Ins(`@Code` INT, `@DPCode` VARCHAR(200), `@Subject` VARCHAR(200), `@Desc` VARCHAR(200), `@Order` VARCHAR(200))
BEGIN
  INSERT INTO RefP4 (Code, DPCode, Subject, `Desc`, `Order`) VALUES (`@Code`, `@DPCode`, `@Subject`, `@Desc`, `@Order`);
END //
DELIMITER ;
