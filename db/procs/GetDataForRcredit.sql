DROP PROCEDURE IF EXISTS GetDataForRcredit;
DELIMITER //
CREATE PROCEDURE GetDataForRcredit(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Receipt heads (R2) of the period's challans of the sub-account with remitter and drawing officer, by head.
  SELECT DATE_FORMAT(r.`date`, '%d/%m/%Y') AS Date1, r.Nature, r.Remitter, r.ChallanNo AS TokenNo, d.Amount AS amount, r.DOCode AS docode,
    d.DPCode AS dpcode, r.TOCode AS stocode
  FROM R2 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
  WHERE r.TOCode = `@TOCode` AND IFNULL(NULLIF(r.SANo, ''), r.SubAccountNo) = `@SANo` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY d.DPCode, r.ChallanNo;
END //
DELIMITER ;
