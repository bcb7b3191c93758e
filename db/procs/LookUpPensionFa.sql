DROP PROCEDURE IF EXISTS LookUpPensionFa;
DELIMITER //
CREATE PROCEDURE LookUpPensionFa(IN `@PpoNo` VARCHAR(15))
BEGIN
  -- festival advances already audited for the pensioner
  SELECT p.TokenNo, p.PpoNo, p.Name, f.FestivalName, c.BillAmount
  FROM PensionFaBr p JOIN CounterStage c ON c.TokenNo = p.TokenNo LEFT JOIN FestivalMas f ON f.FestivalCode = p.FestivalCode
  WHERE p.PpoNo = `@PpoNo` ORDER BY p.TokenNo;
END //
DELIMITER ;
