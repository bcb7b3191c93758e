DROP PROCEDURE IF EXISTS GetDataforDLeaf;
DELIMITER //
CREATE PROCEDURE GetDataforDLeaf(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@PorNP` VARCHAR(1), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's vouchers of non-self-drawing officers (DO type D) of the sub-account, one per token with its first head,
  -- plan (P: 10th head character J or above) or non-plan (N).
  SELECT p.TokenNo, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS date1, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno,
    MIN(d.DPCode) AS p2dpcode, SUBSTRING(p.TokenNo, 5, 4) AS STOCode
  FROM P1 p JOIN P2 d ON d.TokenNo = p.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE p.DOType = 'D' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.AMSign, '') = ''
    AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    AND IF(SUBSTRING(d.DPCode, 10, 1) < 'J', 'N', 'P') = `@PorNP`
  GROUP BY p.TokenNo ORDER BY LEFT(MIN(d.DPCode), 11), p.TokenNo;
END //
DELIMITER ;
