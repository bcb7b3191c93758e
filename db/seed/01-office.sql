INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, StoCode, Audit_Level,
  PassOrderSign1, PassOrderSign2, HillStation, bpbudget)
VALUES ('0101', 'PAO - Chennai', '2024-2025', 'Pay and Accounts Officer', 'Assistant Pay and Accounts Officer', 'PAO', '0101', 3,
  'Pay and Accounts Officer', 'Assistant Pay and Accounts Officer', 'N', 'Y');

INSERT INTO FtpInform (AppVersion, location, LastModified, ReportServer)
VALUES ('1.0', 'PAO - Chennai', '2024-04-01 00:00:00', 'http://127.0.0.1:8080/ReportServer');
