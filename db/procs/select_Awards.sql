DROP PROCEDURE IF EXISTS select_Awards;
DELIMITER //
CREATE PROCEDURE select_Awards()
BEGIN
  SELECT TokenNo, DATE_FORMAT(`Date`, '%d/%m/%Y') AS `Date`, Name, Designation AS desig, Department AS Depart, AwardType AS Awardtype, Amount FROM Awards ORDER BY TokenNo;
END //
DELIMITER ;
