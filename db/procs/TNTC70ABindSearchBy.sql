DROP PROCEDURE IF EXISTS TNTC70ABindSearchBy;
DELIMITER //
CREATE PROCEDURE TNTC70ABindSearchBy(`@BASCode` VARCHAR(5), `@UNITCode` VARCHAR(5), `@TOCode` VARCHAR(4))
BEGIN
  SELECT t.ID, t.BASCode, b.BASDESC, t.UnitCode, u.UnitDESC, CONCAT(b.BASDESC, ' - ', u.UnitDESC) AS Descrpt
  FROM TNTC70AMas t JOIN BillAuditSection b ON b.BASCode = t.BASCode AND b.TOCode = t.TOCode
  JOIN UnitMaster u ON u.UnitCode = t.UnitCode AND u.TOCode = t.TOCode
  WHERE t.TOCode = `@TOCode` AND b.BASDESC LIKE CONCAT(IFNULL(`@BASCode`, ''), '%') AND u.UnitDESC LIKE CONCAT(IFNULL(`@UNITCode`, ''), '%')
  ORDER BY t.ID;
END //
DELIMITER ;
