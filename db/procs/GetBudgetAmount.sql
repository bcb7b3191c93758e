DROP PROCEDURE IF EXISTS GetBudgetAmount;
DELIMITER //
CREATE PROCEDURE GetBudgetAmount(IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(15), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Latest year's allotment: 1 sanctioned, 2-5 quarters, 6 revised, 7 FMA, 8-11 quarter releases, 12 reserve.
  SELECT Dpcode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, rele1, rele2, rele3, rele4,
    CAST(IFNULL(NULLIF(reserv15per, ''), '0') AS SIGNED) AS reserve
  FROM DoAllotmentMas WHERE Docode = `@DOCode` AND Dpcode = `@DPCode` AND TOCode = `@TOCode`
  ORDER BY Fin_year DESC LIMIT 1;
END //
DELIMITER ;
