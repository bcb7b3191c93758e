DROP PROCEDURE IF EXISTS AllocateVnoBList27C;
DELIMITER //
CREATE PROCEDURE AllocateVnoBList27C(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@nature` VARCHAR(1), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Numbers, in token order, the period's sub-account 27C vouchers of the nature that have no voucher number yet,
  -- after the highest number already given in the office and period.
  SET @vno = (SELECT IFNULL(MAX(VoucherNo), 0) FROM P1 WHERE SUBSTRING(TokenNo, 5, 4) = `@TOCode`
    AND IFNULL(`date`, DATE(InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`));
  UPDATE P1 SET VoucherNo = (@vno := @vno + 1)
  WHERE VoucherNo IS NULL AND TokenNo IN (SELECT TokenNo FROM (SELECT p.TokenNo FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo
    WHERE p.Nature = `@nature` AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = '27C' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) x)
  ORDER BY TokenNo;
END //
DELIMITER ;
