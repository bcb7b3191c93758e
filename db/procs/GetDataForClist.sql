DROP PROCEDURE IF EXISTS GetDataForClist;
DELIMITER //
CREATE PROCEDURE GetDataForClist(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's C-list vouchers (nature U) of the sub-account with gross and deduction, by office and head.
  SELECT DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS TrDate, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS VrNo, p.DOCode,
    CAST(p.TokenNo AS CHAR) AS ChallanNo, p.DPCode, p.Nature, p.PaymentType, p.GPay AS gpay, IFNULL(p.Deduction, 0) AS deduction,
    SUBSTRING(p.TokenNo, 5, 4) AS TOCode
  FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE p.Nature = 'U' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.AMSign, '') = ''
    AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY 10, LEFT(p.DPCode, 11), p.TokenNo;
END //
DELIMITER ;
