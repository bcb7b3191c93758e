DROP PROCEDURE IF EXISTS ReportAdv_Drawn_Art99;
DELIMITER //
CREATE PROCEDURE ReportAdv_Drawn_Art99()
BEGIN
  -- bills adjusted against a temporary advance drawn earlier: whether the advance bill is found, its token and amount
  SELECT a.TokenNo, c.DOCode, c.DPCode, c.BillAmount, IF(p.TokenNo IS NULL, 'N', 'Y') AS Adv_Drawn, a.Prev_TokenNo,
    IFNULL(p.BillAmount, a.Amount) AS Amount
  FROM AdjustmentBr a JOIN CounterStage c ON c.TokenNo = a.TokenNo
  LEFT JOIN CounterStage p ON p.TokenNo = a.Prev_TokenNo
  WHERE IFNULL(a.Prev_TokenNo, '') <> ''
  ORDER BY a.TokenNo;
END //
DELIMITER ;
