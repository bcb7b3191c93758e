DROP PROCEDURE IF EXISTS GetCommonDPCodeList;
DELIMITER //
CREATE PROCEDURE GetCommonDPCodeList()
BEGIN
  SELECT c.DPCode, c.Descr, c.BillType, (SELECT MIN(t.BillDesc) FROM BillTypeMas t WHERE t.BillNature = c.BillType) AS BillNature FROM CommonDPCode c ORDER BY c.DPCode, c.BillType;
END //
DELIMITER ;
