CREATE TABLE RelationShipMas (
  RelationShip INT NOT NULL PRIMARY KEY,
  RelationShipDesc VARCHAR(50)
);
