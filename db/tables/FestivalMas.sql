CREATE TABLE FestivalMas (
  FestivalCode INT NOT NULL PRIMARY KEY,
  FestivalName VARCHAR(50),
  FestDate DATE
);
