DROP PROCEDURE IF EXISTS GetBankScrollReport;
DELIMITER //
CREATE PROCEDURE GetBankScrollReport(IN `@Transdate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- the office's challans whose money the bank received that day: cash when taken in, cheques and DDs when realized
  SELECT ChallanNo, DOCode, DPCode, Remitter, NPay AS Amount, IFNULL(Remarks, '') AS Remarks, PaymentMode AS Paymentmode
  FROM R1
  WHERE TOCode = `@TOCode` AND ((PaymentMode = '0' AND DATE(ChallanDate) = DATE(`@Transdate`))
    OR (PaymentMode IN ('1', '2') AND DATE(RealizationDate) = DATE(`@Transdate`)))
  ORDER BY ChallanNo;
END //
DELIMITER ;
