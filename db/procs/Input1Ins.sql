DROP PROCEDURE IF EXISTS Input1Ins;
DELIMITER //
CREATE PROCEDURE Input1Ins(IN `@dateTr` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- The payments (P1) keyed on the day for the STO (9999 = all), by sub-account and major head.
  SELECT P1.TokenNo AS mTokenNo, P1.DPCode AS mDpCode, P1.Nature AS mNature, IFNULL(P1.SubAccountNo, '') AS mSaNo, P1.DOCode AS mDoCode,
    IFNULL(LEFT(d.DODESC, 20), '') AS dodesc, IFNULL(P1.DOType, '') AS mDoType, IFNULL(P1.gpf_ppo, '') AS mGpfPPO, IFNULL(P1.CVno, '') AS mCvNo,
    IFNULL(P1.GPay, 0) AS mGpay, IFNULL(P1.Deduction, 0) AS mDeduction, IFNULL(P1.NPay, 0) AS mNpay, IF(P1.PaymentType = 'D', 'D', 'C') AS mType,
    '' AS paybrkup, '' AS mr1DpCode
  FROM P1 LEFT JOIN DdoMas d ON d.DOCODE = P1.DOCode AND d.TOCode = SUBSTRING(P1.TokenNo, 5, 4)
  WHERE DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
  ORDER BY mSaNo, LEFT(P1.DPCode, 4), P1.TokenNo;
END //
DELIMITER ;
