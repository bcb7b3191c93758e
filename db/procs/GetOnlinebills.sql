DROP PROCEDURE IF EXISTS GetOnlinebills;
DELIMITER //
CREATE PROCEDURE GetOnlinebills(IN `@UserTypeid` INT)
BEGIN
  -- bills submitted on line (BillMode 'O') at the audit level of the user type, in the states its update mode opens
  SELECT c.TokenNo, c.DOCode, d.DODESC, c.BillType, t.BillDesc, c.BillAmount, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS PresentedDate
  FROM CounterStage c
  LEFT JOIN DdoMas d ON d.DOCODE = c.DOCode AND d.TOCode = c.TOCode
  LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  WHERE c.BillMode = 'O' AND c.BillStatus BETWEEN CASE `@UserTypeid` WHEN 2 THEN 2 WHEN 3 THEN 3 ELSE 5 END AND CASE `@UserTypeid` WHEN 2 THEN 2 WHEN 3 THEN 4 ELSE 6 END
  ORDER BY c.TokenNo;
END //
DELIMITER ;
