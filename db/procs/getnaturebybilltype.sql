DROP PROCEDURE IF EXISTS getnaturebybilltype;
DELIMITER //
CREATE PROCEDURE getnaturebybilltype(IN `@billtype` VARCHAR(6))
BEGIN
  SELECT BillNature FROM BillTypeMas WHERE BillType = `@billtype`;
END //
DELIMITER ;
