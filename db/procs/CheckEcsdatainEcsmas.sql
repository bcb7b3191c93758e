DROP PROCEDURE IF EXISTS CheckEcsdatainEcsmas;
DELIMITER //
CREATE PROCEDURE CheckEcsdatainEcsmas(IN `@Docode` VARCHAR(5), IN `@Billno` VARCHAR(3), IN `@Mon` INT, IN `@Year` INT, OUT `@Tokno` BIGINT)
BEGIN
  -- The token an ECS file of the DO's bill number and month was already accepted under (0: none).
  SELECT IFNULL(MAX(c.TokenNo), 0) INTO `@Tokno` FROM ECSMas e JOIN CounterStage c ON c.Lnkcode = e.LinkCode
  WHERE e.DOCode = `@Docode` AND e.BillNo = `@Billno` AND e.BillMonth = `@Mon` AND e.BillYear = `@Year`;
END //
DELIMITER ;
