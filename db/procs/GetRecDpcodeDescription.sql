DROP PROCEDURE IF EXISTS GetRecDpcodeDescription;
DELIMITER //
CREATE PROCEDURE GetRecDpcodeDescription(IN `@dpcode` VARCHAR(15))
BEGIN
  -- Descriptions of a receipt head's major, sub-major, minor, sub, detailed and sub-detailed heads, joined by '~'
  -- (a blank part where a head has no description).
  SELECT CONCAT_WS('~',
    IFNULL((SELECT Descr1 FROM BudMini WHERE MH_SM_MI = CONCAT(LEFT(`@dpcode`, 4), '00000')), ' '),
    IFNULL((SELECT Descr1 FROM BudMini WHERE MH_SM_MI = CONCAT(LEFT(`@dpcode`, 6), '000')), ' '),
    IFNULL((SELECT Descr1 FROM BudMini WHERE MH_SM_MI = LEFT(`@dpcode`, 9)), ' '),
    IFNULL((SELECT `DESC` FROM BudSub WHERE MHCODE = LEFT(`@dpcode`, 11)), ' '),
    IFNULL((SELECT DESC1 FROM BudSub WHERE MHCODE = LEFT(`@dpcode`, 11)), ' '),
    IFNULL((SELECT DESC2 FROM BudSub WHERE MHCODE = LEFT(`@dpcode`, 11)), ' '));
END //
DELIMITER ;
