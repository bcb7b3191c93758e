CREATE TABLE FtpInform (
  AppVersion VARCHAR(20),
  location VARCHAR(100),
  LastModified DATETIME,
  Ftpserver VARCHAR(200),
  Ftpuser VARCHAR(50),
  Ftppwd VARCHAR(50),
  Ftpconnection VARCHAR(200),
  ReportServer VARCHAR(200),
  ReportUser VARCHAR(50),
  ReportPwd VARCHAR(50)
);
