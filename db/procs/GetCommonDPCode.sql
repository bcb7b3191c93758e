DROP PROCEDURE IF EXISTS GetCommonDPCode;
DELIMITER //
CREATE PROCEDURE GetCommonDPCode(`@DPCode` VARCHAR(15))
BEGIN
  SELECT c.DPCode, c.Descr, c.BillType, (SELECT MIN(t.BillDesc) FROM BillTypeMas t WHERE t.BillNature = c.BillType) AS BillNature FROM CommonDPCode c WHERE c.DPCode LIKE CONCAT(IFNULL(`@DPCode`, ''), '%') ORDER BY c.DPCode, c.BillType;
END //
DELIMITER ;
