DROP PROCEDURE IF EXISTS GetOnlineTokenNo;
DELIMITER //
CREATE PROCEDURE GetOnlineTokenNo()
BEGIN
  -- Bills submitted on line (BillMode 'O') that the counter has not yet received (BillStatus 0).
  SELECT TokenNo FROM CounterStage
  WHERE BillMode = 'O' AND BillStatus = 0
  ORDER BY TokenNo;
END //
DELIMITER ;
