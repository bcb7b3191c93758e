DROP PROCEDURE IF EXISTS GetBlist27CforNonGazOff;
DELIMITER //
CREATE PROCEDURE GetBlist27CforNonGazOff(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@nature` VARCHAR(1), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's sub-account 27C vouchers of the nature, one row per head (P2), by office, head, DO and token;
  -- type is the payment type (C cheque, else an adjustment).
  SELECT p.DOCode AS docode, d.DPCode AS p2dpcode, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS date1, p.TokenNo,
    CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno, IFNULL(p.CVno, '') AS cvno, SUBSTRING(p.TokenNo, 5, 4) AS STOCode, IFNULL(p.PaymentType, '') AS type, d.Amt AS amt
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE IFNULL(p.AMSign, '') = '' AND p.Nature = `@nature` AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = '27C' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY STOCode, LEFT(d.DPCode, 11), p.DOCode, p.TokenNo;
END //
DELIMITER ;
