DROP PROCEDURE IF EXISTS GetDataforLoanlist;
DELIMITER //
CREATE PROCEDURE GetDataforLoanlist(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Loan and deposit deductions (P3) of the period's bills of the sub-account, per voucher, by office, major head and subject;
  -- am "1" an ordinary bill, else an AM bill with its sign.
  SELECT SUBSTRING(p.TokenNo, 5, 4) AS STOCode, LEFT(d.DPCode, 4) AS mhcode, IFNULL((SELECT MIN(r.Subject) FROM RefP3 r WHERE LEFT(r.DPCode, 11) = LEFT(d.DPCode, 11)), LEFT(d.DPCode, 11)) AS subject, d.DPCode AS dpc1, d.DPCode AS dpcode,
    IFNULL(p.gpf_ppo, '') AS gpf_ppo, IFNULL(p.gpfsuffix, '') AS gpfsuffix, IF(IFNULL(p.AMSign, '') = '', '1', '0') AS am, IFNULL(p.AMSign, '') AS amsign,
    d.Amt AS amt, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS Date1, p.TokenNo, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS voucherno, p.DOCode
  FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY 1, 2, 3, p.TokenNo;
END //
DELIMITER ;
