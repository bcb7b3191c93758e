DROP PROCEDURE IF EXISTS GetEcsDetailforTokenno;
DELIMITER //
CREATE PROCEDURE GetEcsDetailforTokenno(IN `@Tokenno` BIGINT)
BEGIN
  -- The employees of the bill's ECS file (the net amount is inside the encrypted evalue).
  SELECT d.evalue, IFNULL(d.PTAX, 0) AS PTAX, d.ecs AS ECS, IFNULL(d.BNET, 0) AS BNET, IFNULL(d.NSDTOTAL, 0) AS NSDTOTAL
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode WHERE c.TokenNo = `@Tokenno`;
END //
DELIMITER ;
