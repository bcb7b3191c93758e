DROP PROCEDURE IF EXISTS refpenIns;
DELIMITER //
CREATE PROCEDURE refpenIns(`@DPCode` VARCHAR(200), `@Subject` VARCHAR(200), `@Desc` VARCHAR(200))
BEGIN
  INSERT INTO RefPen (DPCode, Subject, `Desc`) VALUES (`@DPCode`, `@Subject`, `@Desc`);
END //
DELIMITER ;
