DROP PROCEDURE IF EXISTS AcctpenIns1;
DELIMITER //
CREATE PROCEDURE AcctpenIns1(`@CCode` VARCHAR(200), `@DPCode` VARCHAR(200), `@Desc` VARCHAR(200), `@Fild` VARCHAR(200), `@Subject` VARCHAR(200))
BEGIN
  INSERT INTO AcctPen (CCode, DPCode, `Desc`, Fild, Subject) VALUES (`@CCode`, `@DPCode`, `@Desc`, `@Fild`, `@Subject`);
END //
DELIMITER ;
