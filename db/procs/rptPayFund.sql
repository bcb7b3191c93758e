DROP PROCEDURE IF EXISTS rptPayFund;
DELIMITER //
CREATE PROCEDURE rptPayFund(IN `@dateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The fund heads (80xx: GPF, SPF ...) recovered from the bills keyed on the day, by sub-account and DP code.
  SELECT P3.DPCode AS DPcode, IFNULL(P1.SubAccountNo, '') AS sano, P3.Amt AS Amount, IFNULL((SELECT Subject FROM RefP3 r WHERE r.DPCode = P3.DPCode LIMIT 1), '') AS subject,
    P3.TokenNo, IFNULL(P1.gpf_ppo, '') AS Gpf_PPO, IFNULL(P1.gpfsuffix, '') AS GpfSuffix
  FROM P3 JOIN P1 ON P1.TokenNo = P3.TokenNo
  WHERE LEFT(P3.DPCode, 2) = '80' AND DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@TOCode`)
  ORDER BY sano, P3.DPCode, P3.TokenNo;
END //
DELIMITER ;
