DROP PROCEDURE IF EXISTS GetBListDataforGazOff;
DELIMITER //
CREATE PROCEDURE GetBListDataforGazOff(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's vouchers of self-drawing officers (DO type S) of the sub-account, by office, major head and token.
  SELECT p.DPCode AS dpc1, p.DPCode AS dpcode, SUBSTRING(p.TokenNo, 5, 4) AS STOCode, LEFT(p.DPCode, 4) AS mhcode,
    DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS Date1, p.TokenNo, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno,
    p.DOCode, p.GPay AS amt
  FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE p.DOType = 'S' AND IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo`
    AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY 3, 4, p.TokenNo;
END //
DELIMITER ;
