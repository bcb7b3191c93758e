DROP PROCEDURE IF EXISTS DoAllotmentMasGet;
DELIMITER //
CREATE PROCEDURE DoAllotmentMasGet(`@TOCode` VARCHAR(4))
BEGIN
  SELECT Docode, Dpcode, Fin_year, BillType, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, rele1 AS amt_rele1, rele2 AS amt_rele2, rele3 AS amt_rele3, rele4 AS amt_rele4,
    Revised, Fma, Addl_allot AS addl_allot, reserv15per AS reserv, gonumber, govaliddate AS govalidupto, authorisedby, TOCode
  FROM DoAllotmentMas
  WHERE TOCode = `@TOCode` ORDER BY Docode, Dpcode, Fin_year;
END //
DELIMITER ;
