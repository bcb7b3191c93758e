DROP PROCEDURE IF EXISTS GetIndGrpname;
DELIMITER //
CREATE PROCEDURE GetIndGrpname(IN `@TOCode` VARCHAR(4))
BEGIN
  -- Individual groups of the office that cheques can be drawn in favour of.
  SELECT Indcode AS IndCode, Indname AS IndName
  FROM Indmas WHERE TOCode = `@TOCode`
  ORDER BY Indcode;
END //
DELIMITER ;
