DROP PROCEDURE IF EXISTS GetRelationShip;
DELIMITER //
CREATE PROCEDURE GetRelationShip()
BEGIN
  SELECT RelationShip, RelationShipDesc FROM RelationShipMas ORDER BY RelationShip;
END //
DELIMITER ;
