DROP PROCEDURE IF EXISTS TNTC70AMasGetforDDO;
DELIMITER //
CREATE PROCEDURE TNTC70AMasGetforDDO(`@TOCode` VARCHAR(4))
BEGIN
  SELECT t.ID, t.BASCode, b.BASDESC, t.UnitCode, u.UnitDESC, CONCAT(b.BASDESC, ' - ', u.UnitDESC) AS Descrpt
  FROM TNTC70AMas t JOIN BillAuditSection b ON b.BASCode = t.BASCode AND b.TOCode = t.TOCode
  JOIN UnitMaster u ON u.UnitCode = t.UnitCode AND u.TOCode = t.TOCode
  WHERE t.TOCode = `@TOCode` ORDER BY Descrpt;
END //
DELIMITER ;
