DROP PROCEDURE IF EXISTS sp_nfunds_rpt;
DELIMITER //
CREATE PROCEDURE sp_nfunds_rpt()
BEGIN
  SELECT SANO, MHCODE, lcode, name, gross, f1, f2, f3, f4, f5, f6, f7, f8, f9, f10, f11, f12, f13, f14, f15, f16, f17, f18, tot1, tot2, flag FROM FundsWork ORDER BY SANO, MHCODE, lcode;
END //
DELIMITER ;
