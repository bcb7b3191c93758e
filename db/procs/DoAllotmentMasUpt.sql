DROP PROCEDURE IF EXISTS DoAllotmentMasUpt;
DELIMITER //
CREATE PROCEDURE DoAllotmentMasUpt(`@Docode` VARCHAR(5), `@Dpcode` VARCHAR(15), `@Fin_year` VARCHAR(9), `@Amt_sanc` BIGINT, `@Quarter1` BIGINT, `@Quarter2` BIGINT, `@Quarter3` BIGINT, `@Quarter4` BIGINT, `@Revised` BIGINT, `@Fma` BIGINT, `@rele1` BIGINT, `@rele2` BIGINT, `@rele3` BIGINT, `@rele4` BIGINT, `@BillType` VARCHAR(2), `@Addl_allot` BIGINT, `@reserv15per` VARCHAR(20), `@gonumber` VARCHAR(50), `@govaliddate` VARCHAR(10), `@authorisedby` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE DoAllotmentMas SET Amt_sanc = `@Amt_sanc`, Quarter1 = `@Quarter1`, Quarter2 = `@Quarter2`, Quarter3 = `@Quarter3`, Quarter4 = `@Quarter4`,
    Revised = `@Revised`, Fma = `@Fma`, rele1 = `@rele1`, rele2 = `@rele2`, rele3 = `@rele3`, rele4 = `@rele4`, BillType = `@BillType`,
    Addl_allot = `@Addl_allot`, reserv15per = `@reserv15per`, gonumber = `@gonumber`, govaliddate = `@govaliddate`, authorisedby = `@authorisedby`
  WHERE Docode = `@Docode` AND Dpcode = `@Dpcode` AND Fin_year = `@Fin_year` AND TOCode = `@TOCode`;
END //
DELIMITER ;
