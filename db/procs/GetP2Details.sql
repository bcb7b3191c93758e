DROP PROCEDURE IF EXISTS GetP2Details;
DELIMITER //
CREATE PROCEDURE GetP2Details(IN `@TokenNo` BIGINT, IN `@dateTr` DATETIME)
BEGIN
  -- The pay break-up of a bill.
  SELECT DPCode AS DpCode, Amt AS amt, IFNULL(Part, '1') AS part, IFNULL(Remarks, '') AS remarks FROM P2 WHERE TokenNo = `@TokenNo` ORDER BY OrderNo, Id;
END //
DELIMITER ;
