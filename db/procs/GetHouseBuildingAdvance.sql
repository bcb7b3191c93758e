DROP PROCEDURE IF EXISTS GetHouseBuildingAdvance;
DELIMITER //
CREATE PROCEDURE GetHouseBuildingAdvance()
BEGIN
  -- The most instalments allowed for a house-building advance (office control row).
  SELECT CAST(HBAIns AS CHAR) FROM ControlMas LIMIT 1;
END //
DELIMITER ;
