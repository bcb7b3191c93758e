DROP PROCEDURE IF EXISTS BillDist_Report70A;
DELIMITER //
CREATE PROCEDURE BillDist_Report70A(`@dat` DATE)
BEGIN
  SELECT DATE_FORMAT(d.BillPresentedDate, '%d/%m/%Y') AS PresentedDate, c.BillType, d.BillAmount, d.TokenNo,
    DATE_FORMAT(d.DateReceive, '%d/%m/%Y') AS Bill_SubDate
  FROM BillDistribution d LEFT JOIN CounterStage c ON c.TokenNo = d.TokenNo
  WHERE DATE(d.DateReceive) = `@dat`
  ORDER BY d.TokenNo;
END //
DELIMITER ;
