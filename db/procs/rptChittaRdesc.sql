DROP PROCEDURE IF EXISTS rptChittaRdesc;
DELIMITER //
CREATE PROCEDURE rptChittaRdesc(IN `@dpcode` VARCHAR(15))
BEGIN
  -- The description of a receipt DP code's head.
  SELECT `DESC` FROM BudSub WHERE MHCODE = LEFT(`@dpcode`, 11);
END //
DELIMITER ;
