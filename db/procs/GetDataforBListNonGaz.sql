DROP PROCEDURE IF EXISTS GetDataforBListNonGaz;
DELIMITER //
CREATE PROCEDURE GetDataforBListNonGaz(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's B-list vouchers other than pay (natures C, Q, O, S; works vouchers are the PWD list's) of the sub-account, by office, major head and token.
  SELECT p.TokenNo, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS date1, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno,
    p.DOCode AS docode, p.DPCode AS dpcode, SUBSTRING(p.TokenNo, 5, 4) AS STOCode, p.GPay AS gpay
  FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE p.Nature IN ('C', 'Q', 'O', 'S') AND IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY 6, LEFT(p.DPCode, 4), p.TokenNo;
END //
DELIMITER ;
