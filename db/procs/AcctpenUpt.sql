DROP PROCEDURE IF EXISTS AcctpenUpt;
DELIMITER //
CREATE PROCEDURE AcctpenUpt(`@CCode` VARCHAR(200), `@DPCode` VARCHAR(200), `@Desc` VARCHAR(200), `@Fild` VARCHAR(200), `@Subject` VARCHAR(200))
BEGIN
  UPDATE AcctPen SET `Desc` = `@Desc`, Fild = `@Fild`, Subject = `@Subject` WHERE CCode = `@CCode` AND DPCode = `@DPCode`;
END //
DELIMITER ;
