DROP PROCEDURE IF EXISTS GetBillDetails4PassOrder;
DELIMITER //
CREATE PROCEDURE GetBillDetails4PassOrder(IN `@tokenNO` BIGINT)
BEGIN
  -- the bill with its pass order when one was made: NPA/NPB, date, cash, transfer, ECS flag, number of cheques
  SELECT c.TokenNo, c.BillAmount, p.NPA_NPB, DATE_FORMAT(p.NPA_NPB_Date, '%d/%m/%Y') AS NPA_NPB_Date, p.ByCashAmount,
    IFNULL(p.ByTransferAmount, 0) AS ByTransferAmount, IFNULL(c.ecs, '0') AS ecs, IFNULL(p.NoofCheques, 0) AS NoofCheques
  FROM CounterStage c LEFT JOIN PassOrder p ON p.TokenNo = c.TokenNo
  WHERE c.TokenNo = `@tokenNO`;
END //
DELIMITER ;
