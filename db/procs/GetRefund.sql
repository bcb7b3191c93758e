DROP PROCEDURE IF EXISTS GetRefund;
DELIMITER //
CREATE PROCEDURE GetRefund(IN `@dateTr` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- The refund bills (nature U) of the day with the receipt head they refund.
  SELECT P1.TokenNo AS mTokenNo, P1.DPCode AS mDpcode, P1.DOCode AS mDocode, IFNULL(P1.Remarks, '') AS mName, IFNULL(P1.Remarks, '') AS mRem, IF(P1.PaymentType = 'D', 'D', 'C') AS mType,
    IFNULL((SELECT DPCode FROM P2 WHERE P2.TokenNo = P1.TokenNo ORDER BY OrderNo LIMIT 1), P1.DPCode) AS mR2dpcode, IFNULL(P1.GPay, 0) AS mGpay, IFNULL(P1.NPay, 0) AS mnpay
  FROM P1 WHERE P1.Nature = 'U' AND DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
  ORDER BY LEFT(P1.DPCode, 4), P1.TokenNo;
END //
DELIMITER ;
