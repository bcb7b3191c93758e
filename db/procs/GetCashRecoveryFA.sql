DROP PROCEDURE IF EXISTS GetCashRecoveryFA;
DELIMITER //
CREATE PROCEDURE GetCashRecoveryFA(IN `@dateTr` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- Cash recovered from the day's bills (P4 nature C).
  SELECT P4.TokenNo AS mTokenNo, P4.DPCode AS mDpcode, P1.Nature AS mNatr, P4.Amt AS mAmt
  FROM P4 JOIN P1 ON P1.TokenNo = P4.TokenNo
  WHERE P4.Nature = 'C' AND DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
  ORDER BY LEFT(P4.DPCode, 4), P4.TokenNo;
END //
DELIMITER ;
