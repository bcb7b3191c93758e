DROP PROCEDURE IF EXISTS GetDataforAcct1;
DELIMITER //
CREATE PROCEDURE GetDataforAcct1(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOcode` VARCHAR(4))
BEGIN
  -- Pay heads (P2) of the period's ordinary (non-AM) bills of the sub-account, summed by part, head and nature.
  SELECT CAST(IFNULL(p.Part, 1) AS CHAR) AS part, d.DPCode AS dpcode, SUBSTRING(d.DPCode, 10, 2) AS dpcodealpha,
    SUBSTRING(d.DPCode, 12, 4) AS dpcode12to15, p.Nature AS nature, SUM(d.Amt) AS amt
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOcode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.AMSign, '') = ''
    AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY 1, d.DPCode, p.Nature ORDER BY 1, d.DPCode;
END //
DELIMITER ;
