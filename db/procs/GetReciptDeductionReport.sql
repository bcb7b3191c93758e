DROP PROCEDURE IF EXISTS GetReciptDeductionReport;
DELIMITER //
CREATE PROCEDURE GetReciptDeductionReport(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Deductions (R3) of the period's challans of the sub-account credited to their heads, with the challan's head.
  SELECT d.Amount, r.DOCode, r.DPCode, d.DPCode AS RPTCode, r.TOCode, r.ChallanNo AS TokenNo, DATE_FORMAT(r.`date`, '%d/%m/%Y') AS TrDate,
    CAST(r.ChallanNo AS CHAR) AS VrNo, r.Remitter AS remitter
  FROM R3 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
  WHERE r.TOCode = `@TOCode` AND IFNULL(NULLIF(r.SANo, ''), r.SubAccountNo) = `@SANo` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY d.DPCode, r.ChallanNo;
END //
DELIMITER ;
