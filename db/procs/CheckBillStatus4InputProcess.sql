DROP PROCEDURE IF EXISTS CheckBillStatus4InputProcess;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4InputProcess(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT)
BEGIN
  -- A token not yet passed (any token for the AM user, type 20, who amends accounted bills): its bill nature, the input form of its bill type and the bill type.
  SELECT t.BillNature, t.InputUrl, c.BillType
  FROM CounterStage c JOIN BillTypeMas t ON t.BillType = c.BillType
  WHERE c.TokenNo = `@TokenNo` AND (c.passeddate IS NULL OR `@userTypeId` = 20) AND t.InputUrl IS NOT NULL;
END //
DELIMITER ;
