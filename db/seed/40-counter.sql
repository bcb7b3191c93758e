-- Counter desk: check lists, budget allotments and bills at the counter stages (keys 40000-40999).
INSERT INTO Query (BillType, Orders, Stage, Descr, Descr1, Descr2, Descr3, Rules) VALUES
  ('00', 1, 'C', 'Bill signed by the drawing officer', '', '', 'Bill not signed by the drawing officer', 'TNTC 70A'),
  ('00', 2, 'C', 'DP code and bill amount written on the bill', '', '', 'DP code / bill amount not written on the bill', 'TNTC 70A'),
  ('100000', 3, 'C', 'Acquittance roll enclosed', '', '', 'Acquittance roll not enclosed', 'TNTC 70A'),
  ('110000', 3, 'C', 'Vouchers and sanction order enclosed', '', '', 'Vouchers / sanction order not enclosed', 'TNTC 70A'),
  ('99', 101, 'S', 'Error in the bill details (system check)', '', '', 'Error in the bill details', '');

INSERT INTO RefP2 (CODE, NATR, SUBJECT, SortOrderNo) VALUES ('010', 'P', 'Salaries', 0);

-- A drawing officer of the counter's own, with its heads and this year's allotments.
INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, ADD2, ADD3, City, State, PinCode, MAIN_DOCODE, CHEQUE1, NG, LOGID, Multiple) VALUES
  ('40001', '0101', 'Sub Collector, Counter Test', 'Collectorate', 'Beach Road', 'Chennai', 'Chennai', 'Tamil Nadu', '600001', '40001', 'Sub Collector', 'G', 0, 'N');
INSERT INTO DPCodeMas (docode, dpcode, BillType, TOCode) VALUES
  ('40001', '205400095AA0101', 'P', '0101'),
  ('40001', '205400095AA0209', 'C', '0101'),
  ('40001', '220201101AA0203', 'C', '0101');
INSERT INTO DoAllotmentMas (Docode, Dpcode, Fin_year, TOCode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, BillType, Addl_allot) VALUES
  ('40001', '205400095AA0101', '2026-2027', '0101', 4000000, 1000000, 1000000, 1000000, 1000000, 0, 0, '100000', 0),
  ('40001', '205400095AA0209', '2026-2027', '0101', 400000, 100000, 100000, 100000, 100000, 0, 0, '110000', 0),
  ('40001', '220201101AA0203', '2026-2027', '0101', 20000, 5000, 5000, 5000, 5000, 0, 0, '110000', 0);

INSERT INTO SerialNumber (DOCode, Prefix, SNumber, SerialNo, Flag) VALUES
  ('40001', 'A', 40001, 'A40001', 'N'),
  ('40001', 'A', 40002, 'A40002', 'N');

-- Bills the online user (u12) submitted, waiting for the online counter (as its check list leaves them).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BillStatus, PresentedDate, BillMode) VALUES
  (202601010040001, '0101', '205400095AA0209', '40001', '110000', 7500, 10, 'u12', '', '0', 0, '2026-12-10 10:00:00', 'O'),
  (202601010040002, '0101', '205400095AA0101', '40001', '100000', 64000, 10, 'u12', '', '0', 0, '2026-12-10 10:30:00', 'O');

-- Bills accepted at the counter (as CounterStageIns leaves them): one still open for a counter edit, one already passed.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BillStatus, PresentedDate, BillMode) VALUES
  (202601010040010, '0101', '205400095AA0209', '40001', '110000', 12000, 10, 'u1', '', '0', 1, '2026-12-11 10:00:00', 'C'),
  (202601010040011, '0101', '220201101AA0105', '10002', '100000', 58000, 10, 'u1', '', '0', 8, '2026-12-01 10:00:00', 'C');

-- Bills the auditors rejected (status 23) with their objection memo, waiting to be returned to the department.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BillStatus, PresentedDate, BillMode) VALUES
  (202601010040020, '0101', '220201101AA0203', '10002', '110000', 18500, 10, 'u1', '', '0', 23, '2026-12-09 10:00:00', 'C'),
  (202601010040021, '0101', '205400095AA0101', '10001', '100000', 71000, 10, 'u1', '', '0', 23, '2026-12-09 11:00:00', 'C');
INSERT INTO BillObjections (TokenNo, ObjectionContent, BillType, UserID, UserTypeId, Orders, AuditLevel, ObjectionDate) VALUES
  (202601010040020, 'Vouchers / sanction order not enclosed', '110000', 'u2', 2, 3, 1, '2026-12-10 12:00:00'),
  (202601010040021, 'Acquittance roll not enclosed', '100000', 'u2', 2, 3, 1, '2026-12-10 12:00:00');

-- A counter clerk of its own for the change of password (password Pass@123, secondary sec123).
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('c40001', 'Counter clerk', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 1, 'A', '0101');

-- Bank branches the counter's ECS test file credits.
INSERT INTO BranchMas (RBI_CODE, BR_NAME, BR_CITY, TOCode) VALUES
  ('400400001', 'Counter Street Branch', 'Chennai', '0101'),
  ('400400002', 'Treasury Road Branch', 'Chennai', '0101');

-- Online bills through the DDO's own check list: DO 40027 of the PAO for u12, and a sub treasury of its own (4001, no budget
-- check) whose online user u40012 may object to a bill on its check list.
INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, StoCode, Audit_Level,
  PassOrderSign1, PassOrderSign2, HillStation, bpbudget, TokenYear)
VALUES ('4001', 'STO - Online Test', '2024-2025', 'Sub Treasury Officer', 'Assistant Treasury Officer', 'STO', '4001', 3,
  'Sub Treasury Officer', 'Assistant Treasury Officer', 'N', 'N', 2026);
INSERT INTO Challan_Details (STOCode, ChallanYear, LastChallanNo, LastTokenNo) VALUES ('4001', 2026, 0, 0);
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u40012', 'Online 40012', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 12, 'A', '4001');
INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, ADD2, ADD3, City, State, PinCode, MAIN_DOCODE, CHEQUE1, NG, LOGID, Multiple) VALUES
  ('40027', '0101', 'Block Development Officer, Online Test', 'Panchayat Union', 'Main Road', 'Chennai', 'Chennai', 'Tamil Nadu', '600002', '40027', 'Block Development Officer', 'G', 0, 'N'),
  ('40012', '4001', 'Tahsildar, Online Test', 'Taluk Office', 'Station Road', 'Chennai', 'Chennai', 'Tamil Nadu', '600003', '40012', 'Tahsildar', 'G', 0, 'N');
INSERT INTO DPCodeMas (docode, dpcode, BillType, TOCode) VALUES
  ('40027', '205400095AA0101', 'P', '0101'), ('40027', '205400095AA0209', 'C', '0101'), ('40012', '205400095AA0101', 'P', '4001');
INSERT INTO DoAllotmentMas (Docode, Dpcode, Fin_year, TOCode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, BillType, Addl_allot) VALUES
  ('40027', '205400095AA0101', '2026-2027', '0101', 400000, 100000, 100000, 100000, 100000, 0, 0, '100000', 0),
  ('40027', '205400095AA0209', '2026-2027', '0101', 400000, 100000, 100000, 100000, 100000, 0, 0, '110000', 0);
-- The two statuses an online bill passes before the counter receives it (1): waiting for its check list, then at the online counter.
INSERT IGNORE INTO BillStatusMas (BillStatus, BillStatusDesc) VALUES (0, 'Waiting at the Online Counter'), (99, 'Waiting for the Check List');

-- Two online counter clerks at once (u26 and c40026), each on a bill of its own type waiting at the online counter.
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('c40026', 'Online counter clerk', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 26, 'A', '0101');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BillStatus, PresentedDate, BillMode) VALUES
  (202601010040030, '0101', '205400095AA0209', '40001', '110000', 8200, 10, 'u12', '', '0', 0, '2026-12-10 11:00:00', 'O'),
  (202601010040031, '0101', '205400095AA0101', '40001', '100000', 52000, 10, 'u12', '', '0', 0, '2026-12-10 11:30:00', 'O');
