DROP PROCEDURE IF EXISTS GetFestivalAdvanceAmount;
DELIMITER //
CREATE PROCEDURE GetFestivalAdvanceAmount(IN `@TOCode` VARCHAR(4))
BEGIN
  -- The festival advance per person in the office, returned.
  SET @__ret = IFNULL((SELECT Amount FROM FestivalAdvanceAmt WHERE TOCode = `@TOCode`), 0);
END //
DELIMITER ;
