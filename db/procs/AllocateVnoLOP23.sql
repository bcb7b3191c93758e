DROP PROCEDURE IF EXISTS AllocateVnoLOP23;
DELIMITER //
CREATE PROCEDURE AllocateVnoLOP23(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Numbers, in token order, the period's sub-account 23 (pension) vouchers of the office that have no voucher number yet,
  -- after the highest number already given in the office and period.
  SET @vno = (SELECT IFNULL(MAX(VoucherNo), 0) FROM P1 WHERE SUBSTRING(TokenNo, 5, 4) = `@TOCode`
    AND IFNULL(`date`, DATE(InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`));
  UPDATE P1 SET VoucherNo = (@vno := @vno + 1)
  WHERE VoucherNo IS NULL AND TokenNo IN (SELECT TokenNo FROM (SELECT p.TokenNo FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo
    WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = '23' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) x)
  ORDER BY TokenNo;
END //
DELIMITER ;
