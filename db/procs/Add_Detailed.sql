DROP PROCEDURE IF EXISTS Add_Detailed;
DELIMITER //
CREATE PROCEDURE Add_Detailed(`@Adv_TokenNo` BIGINT, `@TokenNo_Det` BIGINT, `@ChallenNo` BIGINT, `@Amount_Det` DECIMAL(12,2), `@Date` DATETIME, `@Challen_Amt` DECIMAL(12,2), `@ExcessPayment` DECIMAL(12,2), `@AdjustmentDate` DATETIME)
BEGIN
  INSERT INTO OSDetailed (TokenNo_Det, Adv_TokenNo, ChallenNo, Amount_Det, `Date`, Challen_Amt, ExcessPayment, AdjustmentDate)
  VALUES (`@TokenNo_Det`, `@Adv_TokenNo`, `@ChallenNo`, `@Amount_Det`, `@Date`, `@Challen_Amt`, `@ExcessPayment`, `@AdjustmentDate`)
  ON DUPLICATE KEY UPDATE Adv_TokenNo = `@Adv_TokenNo`, ChallenNo = `@ChallenNo`, Amount_Det = `@Amount_Det`, `Date` = `@Date`, Challen_Amt = `@Challen_Amt`,
    ExcessPayment = `@ExcessPayment`, AdjustmentDate = `@AdjustmentDate`;
END //
DELIMITER ;
