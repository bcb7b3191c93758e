DROP PROCEDURE IF EXISTS refpenUpt;
DELIMITER //
CREATE PROCEDURE refpenUpt(`@DPCode` VARCHAR(200), `@Subject` VARCHAR(200), `@Desc` VARCHAR(200), `@ID` VARCHAR(200))
BEGIN
  UPDATE RefPen SET DPCode = `@DPCode`, Subject = `@Subject`, `Desc` = `@Desc` WHERE ID = `@ID`;
END //
DELIMITER ;
