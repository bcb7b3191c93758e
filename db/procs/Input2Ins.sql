DROP PROCEDURE IF EXISTS Input2Ins;
DELIMITER //
CREATE PROCEDURE Input2Ins(IN `@dateTr` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- The receipts of the day for the STO (9999 = all): the challans' heads (R1/R2) and the deductions of the day's bills (P3, transfer credits).
  SELECT * FROM (
    SELECT R1.ChallanNo AS mTokenNo, R2.DPCode AS mDpCode, IFNULL(R1.SubAccountNo, '') AS mSANo, R2.Amount AS mAmt, R1.Nature AS mNatr,
      IFNULL(R1.Remitter, '') AS mName, IFNULL(R1.DOCode, '') AS mDocode, IFNULL(R1.VehicleNo, '') AS mMV_No, IFNULL(R2.Remarks, '') AS mRem,
      R2.DPCode AS mR2dpcode, IF(R1.PaymentType = 'D', 'D', 'C') AS mType, CAST(IFNULL(R1.Deduction, 0) AS SIGNED) AS mDeduction, LEFT(R2.DPCode, 11) AS mMHCode
    FROM R1 JOIN R2 ON R2.ChallanNo = R1.ChallanNo
    WHERE DATE(R1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@Stocode`)
    UNION ALL
    SELECT P3.TokenNo, P3.DPCode, IFNULL(P1.SubAccountNo, ''), P3.Amt, P1.Nature, '', P1.DOCode, '', '', P3.MHCode, 'D', CAST(0 AS SIGNED), LEFT(P3.DPCode, 11)
    FROM P3 JOIN P1 ON P1.TokenNo = P3.TokenNo
    WHERE DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
  ) t ORDER BY mSANo, mDpCode, mTokenNo;
END //
DELIMITER ;
