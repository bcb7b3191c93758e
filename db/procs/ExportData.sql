DROP PROCEDURE IF EXISTS ExportData;
DELIMITER //
CREATE PROCEDURE ExportData(`@Month` SMALLINT, `@Year` SMALLINT, `@TOCode` VARCHAR(4))
BEGIN
  -- the office's ECS salary data of the bill month
  SELECT c.TokenNo, d.ECODE, d.NAME, d.docode, d.dpcode, d.BANKCODE, d.ACCTNO, d.GrossSalary, d.BNET, d.ECSNET, d.pftype, d.pfno, d.pfsubs, d.pfrefund
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode
  WHERE c.TOCode = `@TOCode` AND d.billmonth = `@Month` AND d.billyear = `@Year`
  ORDER BY c.TokenNo, d.BILLSLNO;
END //
DELIMITER ;
