DROP PROCEDURE IF EXISTS GetP2Breakups;
DELIMITER //
CREATE PROCEDURE GetP2Breakups(IN `@Tokenno` BIGINT, IN `@Nature` VARCHAR(1))
BEGIN
  -- Pay break-up of a keyed token with the detailed head and its subject.
  SELECT p.DPCode AS dpcode, SUBSTRING(p.DPCode, 12, 3) AS code, IFNULL(r.SUBJECT, '') AS subject, p.Amt AS amt
  FROM P2 p LEFT JOIN RefP2 r ON r.CODE = SUBSTRING(p.DPCode, 12, 3) AND r.NATR = `@Nature`
  WHERE p.TokenNo = `@Tokenno` ORDER BY p.OrderNo;
END //
DELIMITER ;
