DROP PROCEDURE IF EXISTS GetDataforDList;
DELIMITER //
CREATE PROCEDURE GetDataforDList(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's D-list vouchers (non-self-drawing officers, DO type D) of the sub-account: one row per deduction (P3, with its RefP3 order and subject),
  -- or one row without deduction, by office, head and token.
  SELECT p.TokenNo, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS date1, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno,
    p.DOCode AS docode, SUBSTRING(p.TokenNo, 5, 4) AS STOCode, IFNULL(n.SANo, p.SRSANo) AS sano, p.Nature, p.DPCode AS p1dpcode,
    (SELECT MIN(h.DPCode) FROM P2 h WHERE h.TokenNo = p.TokenNo) AS p2dpcode, p.GPay AS gpay,
    (SELECT MIN(r.`Order`) FROM RefP3 r WHERE LEFT(r.DPCode, 11) = LEFT(d.DPCode, 11)) AS order1,
    (SELECT MIN(r.Subject) FROM RefP3 r WHERE LEFT(r.DPCode, 11) = LEFT(d.DPCode, 11)) AS subject, d.Amt
  FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo LEFT JOIN P3 d ON d.TokenNo = p.TokenNo
  WHERE p.DOType = 'D' AND IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY 5, LEFT(p.DPCode, 4), p.TokenNo;
END //
DELIMITER ;
