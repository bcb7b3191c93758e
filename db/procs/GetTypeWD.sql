DROP PROCEDURE IF EXISTS GetTypeWD;
DELIMITER //
CREATE PROCEDURE GetTypeWD(IN `@spfid` VARCHAR(5))
BEGIN
  -- The kinds of withdrawal of an SPF scheme.
  SELECT TypeWD, WDDesc FROM SpfWithdrawalMas WHERE spfid = `@spfid` ORDER BY TypeWD;
END //
DELIMITER ;
