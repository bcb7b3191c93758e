DROP PROCEDURE IF EXISTS GetP3Breakups;
DELIMITER //
CREATE PROCEDURE GetP3Breakups(IN `@Tokenno` BIGINT)
BEGIN
  SELECT p.DPCode AS dpcode, IFNULL(r.SubDisp, '') AS code, IFNULL(r.Subject, '') AS subject, IFNULL(p.RSANo, '') AS rsano, p.Amt AS amt
  FROM P3 p LEFT JOIN RefP3 r ON r.Code = (SELECT MIN(Code) FROM RefP3 WHERE DPCode = p.DPCode)
  WHERE p.TokenNo = `@Tokenno` ORDER BY p.OrderNo;
END //
DELIMITER ;
