DROP PROCEDURE IF EXISTS CheckStampDeduction;
DELIMITER //
CREATE PROCEDURE CheckStampDeduction()
BEGIN
  -- Heads that can be deducted as stamps from a departmental receipt (major head 0030, Stamps and Registration).
  SELECT MHCODE AS DPCode FROM BudSub
  WHERE LEFT(MHCODE, 4) = '0030'
  ORDER BY MHCODE;
END //
DELIMITER ;
