DROP PROCEDURE IF EXISTS GetCPSdata;
DELIMITER //
CREATE PROCEDURE GetCPSdata(IN `@TokenNo` BIGINT)
BEGIN
  -- the CPS subscribers' shares of a pay arrear bill
  SELECT Cid, TokenNo, Cpsno, Suffix, CMonth, Cyear, Amount FROM CpsData WHERE TokenNo = `@TokenNo` ORDER BY Cid;
END //
DELIMITER ;
