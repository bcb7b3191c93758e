DROP PROCEDURE IF EXISTS GetBillmonthandYear;
DELIMITER //
CREATE PROCEDURE GetBillmonthandYear(IN `@TokenNo` BIGINT)
BEGIN
  -- The month and year of the ECS bill file the token was issued for.
  SELECT m.BillMonth AS Billmonth, m.BillYear FROM ECSMas m JOIN CounterStage c ON c.Lnkcode = m.LinkCode WHERE c.TokenNo = `@TokenNo`;
END //
DELIMITER ;
