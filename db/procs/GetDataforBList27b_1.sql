DROP PROCEDURE IF EXISTS GetDataforBList27b_1;
DELIMITER //
CREATE PROCEDURE GetDataforBList27b_1(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's sub-account 27B (pension, other states) vouchers, one row per head (P2) with the PPO number, by office, head and token.
  SELECT p.TokenNo AS Tokenno, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS date1, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno,
    p.DOCode AS docode, d.DPCode AS dpcode, SUBSTRING(p.TokenNo, 5, 4) AS STOCode, IFNULL(p.gpf_ppo, '') AS gpf_ppo, d.Amt AS amt
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = '27B' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY 5, d.DPCode, p.TokenNo;
END //
DELIMITER ;
