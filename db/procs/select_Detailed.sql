DROP PROCEDURE IF EXISTS select_Detailed;
DELIMITER //
CREATE PROCEDURE select_Detailed(`@TokenNo_Det` BIGINT)
BEGIN
  SELECT TokenNo_Det AS TokenDET, Amount_Det AS AmountDet, ChallenNo, DATE_FORMAT(`Date`, '%d/%m/%Y') AS `Date`, Challen_Amt AS ChallenAmt, ExcessPayment,
    DATE_FORMAT(AdjustmentDate, '%d/%m/%Y') AS AdjustmentDate
  FROM OSDetailed WHERE TokenNo_Det = `@TokenNo_Det`;
END //
DELIMITER ;
