DROP PROCEDURE IF EXISTS GetDataforBPen15B26CFA;
DELIMITER //
CREATE PROCEDURE GetDataforBPen15B26CFA(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@dotype` VARCHAR(1), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's pension and aid vouchers (natures N, S) of the DO type for the sub-account, with PPO number, by office, head and token.
  SELECT p.TokenNo AS Tokenno, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS date1, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno,
    p.DOCode AS docode, (SELECT MIN(h.DPCode) FROM P2 h WHERE h.TokenNo = p.TokenNo) AS p2dpcode, SUBSTRING(p.TokenNo, 5, 4) AS STOCode,
    IFNULL(p.gpf_ppo, '') AS gpf_ppo, p.Nature, p.GPay AS amt
  FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE p.Nature IN ('N', 'S') AND p.DOType = `@dotype` AND IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY 6, 5, p.TokenNo;
END //
DELIMITER ;
