UPDATE FtpInform SET Ftpserver = 'ftp://127.0.0.1:2121/', Ftpuser = 'cta', Ftppwd = 'ctaftp',
  Ftpconnection = 'Data Source=127.0.0.1,14330;Initial Catalog=bravodor;User ID=sa;Password=bravodor';
INSERT INTO FtpUploadFiles (TOCode, FileName, UploadedOn) VALUES ('0101', 'salary0101January2026.txt', '2026-01-20 10:00:00');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, ecs, Lnkcode, BillStatus, PresentedDate, passeddate) VALUES
  (61001, '0101', '205400095AA0101', '10001', '01', 60000, 'Y', 'L61001', 8, '2026-04-08 10:00:00', '2026-04-10 10:00:00'),
  (61002, '0101', '220201101AA0105', '10002', '01', 30000, 'Y', 'L61002', 8, '2026-04-09 10:00:00', '2026-04-12 10:00:00');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, SubAccountNo, CVno, `date`) VALUES
  (61001, 'N', 'E', 'N', '10001', '205400095AA0101', 60000, 6600, 53400, 1, 1, 0, '12', '5', '2026-04-10'),
  (61002, 'N', 'E', 'S', '10002', '220201101AA0105', 30000, 1700, 28300, 1, 1, 0, '12', '6', '2026-04-12');
INSERT INTO ECSData (LinkCode, ECODE, BILLSLNO, NAME, BNET, ECSNET, BANKCODE, ACCTNO, docode, ecs, dpcode, billmonth, billyear, pftype, pfsubs, pfrefund, pfno, suffix, GrossSalary) VALUES
  ('L61001', 'E61001', 1, 'Anand K', 18500, 18500, '320010000', '61001001', '10001', 'Y', '205400095AA0101', 3, 2026, 'C', 1500, 0, 'CPS61001', 'C', 20000),
  ('L61001', 'E61002', 2, 'Banu R', 15900, 15900, '320010000', '61001002', '10001', 'Y', '205400095AA0101', 3, 2026, 'C', 2000, 100, 'CPS61002', 'C', 18000),
  ('L61001', 'E61003', 3, 'Chandran M', 19000, 19000, '320020000', '61001003', '10001', 'Y', '205400095AA0101', 3, 2026, 'G', 3000, 0, 'GPF61003', 'EDN', 22000),
  ('L61002', 'E61004', 1, 'Devi S', 16300, 16300, '320020000', '61002001', '10002', 'Y', '220201101AA0105', 3, 2026, 'C', 1200, 0, 'CPS61004', 'C', 17500),
  ('L61002', 'E61005', 2, 'Elango P', 12000, 12000, '320010000', '61002002', '10002', 'Y', '220201101AA0105', 3, 2026, 'N', 500, 0, 'NP61005', 'N', 12500),
  ('L61002', 'E61006', 3, 'Fathima N', 18000, 18000, '320020000', '61002003', '10002', 'Y', '220201101AA0105', 3, 2026, 'G', 2500, 200, 'GPF61006', 'EDN', 21000);
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOCode, DPCode, GPay, NPay, SANo, Remitter, `date`) VALUES
  (61001, '0101', 'N', 'C', '10001', '834200117AA0001', 700, 700, '12', 'Anand K', '2026-04-15');
INSERT INTO DDOOpeningBalance (TOCode, DOCode, dpcode14, `Month`, `Year`, OpenBalance) VALUES
  ('0101', '10001', '205400095AA0101', 5, 2026, 12500.00), ('0101', '10002', '205400095AA0101', 5, 2026, 2500.00);
