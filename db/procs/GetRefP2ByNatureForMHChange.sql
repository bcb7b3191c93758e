DROP PROCEDURE IF EXISTS GetRefP2ByNatureForMHChange;
DELIMITER //
CREATE PROCEDURE GetRefP2ByNatureForMHChange(IN `@billytpe` VARCHAR(6))
BEGIN
  -- Pay-breakup heads for the nature of the given bill type.
  SELECT r.CODE AS Code, r.SUBJECT AS Subject
  FROM RefP2 r JOIN BillTypeMas b ON b.BillType = `@billytpe` AND r.NATR = b.NATR
  ORDER BY r.SortOrderNo, r.CODE;
END //
DELIMITER ;
