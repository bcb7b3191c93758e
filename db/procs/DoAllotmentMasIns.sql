DROP PROCEDURE IF EXISTS DoAllotmentMasIns;
DELIMITER //
CREATE PROCEDURE DoAllotmentMasIns(`@Docode` VARCHAR(5), `@Dpcode` VARCHAR(15), `@Fin_year` VARCHAR(9), `@Amt_sanc` BIGINT, `@Quarter1` BIGINT, `@Quarter2` BIGINT, `@Quarter3` BIGINT, `@Quarter4` BIGINT, `@Revised` BIGINT, `@Fma` BIGINT, `@rele1` BIGINT, `@rele2` BIGINT, `@rele3` BIGINT, `@rele4` BIGINT, `@BillType` VARCHAR(2), `@Addl_allot` BIGINT, `@reserv15per` VARCHAR(20), `@gonumber` VARCHAR(50), `@govaliddate` VARCHAR(10), `@authorisedby` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO DoAllotmentMas (Docode, Dpcode, Fin_year, TOCode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, rele1, rele2, rele3, rele4, BillType, Addl_allot, reserv15per, gonumber, govaliddate, authorisedby)
  VALUES (`@Docode`, `@Dpcode`, `@Fin_year`, `@TOCode`, `@Amt_sanc`, `@Quarter1`, `@Quarter2`, `@Quarter3`, `@Quarter4`, `@Revised`, `@Fma`, `@rele1`, `@rele2`, `@rele3`, `@rele4`, `@BillType`, `@Addl_allot`, `@reserv15per`, `@gonumber`, `@govaliddate`, `@authorisedby`);
END //
DELIMITER ;
