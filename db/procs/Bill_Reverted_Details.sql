DROP PROCEDURE IF EXISTS Bill_Reverted_Details;
DELIMITER //
CREATE PROCEDURE Bill_Reverted_Details(IN `@FromDate` VARCHAR(10), IN `@ToDate` VARCHAR(10))
BEGIN
  -- The bills taken out of ECS batches on a day (no to-date) or in a period; dates as yyyyMMdd.
  SELECT TokenNo, Old_EcsBatch, BillAmount, Old_Billstatus, Old_SettlementDate, New_Billstatus, `User`, Remarks,
    DATE_FORMAT(RevertedDate, '%d/%m/%Y %H:%i') AS RevertedOn
  FROM Audit_Reverteddetails
  WHERE DATE(RevertedDate) BETWEEN STR_TO_DATE(`@FromDate`, '%Y%m%d') AND STR_TO_DATE(IF(IFNULL(`@ToDate`, '') = '', `@FromDate`, `@ToDate`), '%Y%m%d')
  ORDER BY RevertedDate;
END //
DELIMITER ;
