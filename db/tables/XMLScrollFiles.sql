CREATE TABLE XMLScrollFiles (
  FileName VARCHAR(100) NOT NULL PRIMARY KEY,
  NoOfrecords INT,
  StartChallNo VARCHAR(50),
  EndChallNo VARCHAR(50),
  SCDate DATETIME,
  UploadDate DATETIME
);
