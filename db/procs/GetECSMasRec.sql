DROP PROCEDURE IF EXISTS GetECSMasRec;
DELIMITER //
CREATE PROCEDURE GetECSMasRec(IN `@lnkcode` VARCHAR(18))
BEGIN
  -- The token an ECS file (link code) was already accepted under.
  SELECT c.TokenNo AS Tokenno FROM ECSMas e JOIN CounterStage c ON c.Lnkcode = e.LinkCode WHERE e.LinkCode = `@lnkcode`;
END //
DELIMITER ;
