DROP PROCEDURE IF EXISTS sp_Cps_Ecsdata;
DELIMITER //
CREATE PROCEDURE sp_Cps_Ecsdata(IN `@TokenNo` BIGINT, IN `@Pftype` CHAR(8))
BEGIN
  -- the provident fund subscriptions of the given fund type in the bill's ECS file
  SELECT CAST(IFNULL(SUM(d.pfsubs), 0) AS SIGNED) AS pfsubs FROM CounterStage c JOIN ECSData d ON d.LinkCode = c.Lnkcode
  WHERE c.TokenNo = `@TokenNo` AND d.pftype = TRIM(`@Pftype`);
END //
DELIMITER ;
