DROP PROCEDURE IF EXISTS GetMarrriageDetails;
DELIMITER //
CREATE PROCEDURE GetMarrriageDetails(`@GPFNo` VARCHAR(10), `@GpfSuffix` VARCHAR(5))
BEGIN
  SELECT TokenNo AS `Token No`, Name, SanctionOrderNo AS `Sanction Order`, SanctionDate AS `Sanction Date`, MarriageDate AS `Marriage Date`,
    AmtSanctioned AS Amount
  FROM MarriageBr WHERE GpfNo = `@GPFNo` AND GpfSuffix = `@GpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;
