-- Main-account reports and AM: bills keyed and a CR challan in April 2024 across sub-accounts 23, 24, 27.
INSERT IGNORE INTO BudMini (MH_SM_MI, Descr1) VALUES
  ('205400000', 'Treasury and Accounts Administration'),
  ('205400095', 'District Treasuries'),
  ('220200000', 'General Education'),
  ('220201000', 'Elementary Education'),
  ('220201101', 'Government Primary Schools'),
  ('003000000', 'Stamps and Registration'),
  ('761000000', 'Loans to Government Servants'),
  ('800900000', 'State Provident Funds'),
  ('803100000', 'Other Deposits'),
  ('834200000', 'Other Deposits');
INSERT IGNORE INTO BudSub (MHCODE, `DESC`, ADHD) VALUES
  ('761001201AA', 'Loans to Government Servants - House Building Advances', '01'),
  ('761001202AA', 'Loans to Government Servants - Motor Conveyance Advances', '01'),
  ('800901101AA', 'State Provident Funds - General Provident Fund', '01'),
  ('834200117AA', 'Other Deposits - Contributory Provident Fund', '01'),
  ('803100101AA', 'Other Deposits - Government Employees Deposits', '01'),
  ('803100102AA', 'Other Deposits - Unclaimed Deposits of Offices', '01');

INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010060001, 'P', 'C', 'N', '10001', '205400095AA0101', 50000, 6000, 42500, 1, 2, 1, 1, 'u5', '600001', '2024-04-10 11:00:00', '2024-04-10'),
  (202401010060002, 'C', 'C', 'N', '10002', '220201101AA0101', 20000, 500, 18800, 1, 0, 1, 1, 'u5', '600002', '2024-04-12 11:00:00', '2024-04-12'),
  (202401010060003, 'U', 'C', 'N', '10001', '003000102AA0101', 3000, 0, 3000, 1, 0, 0, 1, 'u5', '600003', '2024-04-20 11:00:00', '2024-04-20'),
  (202401010060004, 'P', 'C', 'N', '10001', '800901101AA0101', 8000, 0, 8000, 1, 0, 0, 1, 'u5', '600004', '2024-04-22 11:00:00', '2024-04-22'),
  (202401010060005, 'P', 'C', 'N', '10001', '761001201AA0101', 25000, 0, 25000, 1, 0, 0, 1, 'u5', '600005', '2024-04-23 11:00:00', '2024-04-23'),
  (202401010060006, 'P', 'C', 'N', '10002', '834200117AA0101', 1200, 0, 1200, 1, 0, 0, 1, 'u5', '600006', '2024-04-24 11:00:00', '2024-04-24'),
  (202401010060007, 'P', 'C', 'N', '10002', '803100101AA0101', 3500, 0, 3500, 1, 0, 0, 1, 'u5', '600007', '2024-04-25 11:00:00', '2024-04-25');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010060001, '23', 'S'), (202401010060002, '24', 'S'), (202401010060003, '23', 'S'),
  (202401010060004, '23', 'S'), (202401010060005, '27', 'S'),
  (202401010060006, '24', 'S'), (202401010060007, '24', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES
  (202401010060001, '205400095AA0101', 50000, '1', 1), (202401010060002, '220201101AA0101', 20000, '1', 1), (202401010060003, '003000102AA0101', 3000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo) VALUES
  (202401010060001, '2054', '800901101AA0101', 4000, 1, '23'), (202401010060001, '2054', '761001201AA0101', 2000, 2, '27'),
  (202401010060002, '2202', '834200117AA0101', 500, 1, '24');
INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) VALUES
  (202401010060001, 'C', '205400095AA0209', 1500, 1), (202401010060002, 'C', '220201101AA0209', 700, 1);
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, SANo, `date`, InputBy, InputDate) VALUES
  (202401010060001, '0101', 'C', 'C', 'N', '10002', '2202', 900, 900, 0, 1, '24', '2024-04-15', 'u19', '2024-04-15 12:00:00'),
  (202401010060002, '0101', 'R', 'C', 'N', '10002', '8031', 600, 600, 0, 1, '27', '2024-04-16', 'u19', '2024-04-16 12:00:00'),
  (202401010060003, '0101', 'R', 'C', 'N', '10002', '0030', 5000, 5000, 0, 1, '23', '2024-04-17', 'u19', '2024-04-17 12:00:00');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (202401010060002, 1, '803100102AA0101', 600, 'Deposit received'),
  (202401010060003, 1, '003000102AA0101', 5000, 'Stamps sold');
INSERT INTO R4 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (202401010060001, 1, '220201101AA0209', 900, 'Excess pay recovered');

-- A June 2024 bill of sub-account 23 whose cash recoveries fall in two sub-head groups, the first with two rows.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010060008, 'P', 'C', 'N', '10001', '205400095AA0101', 30000, 2450, 27550, 1, 0, 3, 1, 'u5', '600008', '2024-06-10 11:00:00', '2024-06-10');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010060008, '23', 'S');
INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) VALUES
  (202401010060008, 'C', '205400095AA0209', 1500, 1), (202401010060008, 'C', '205400095AA0210', 250, 2), (202401010060008, 'C', '220201101AA0209', 700, 3);

-- AM token and challan serials of the office start after 60000.
UPDATE Challan_Details SET LastAMTokenNo = 60000, LastAMChallanNo = 60000 WHERE STOCode = '0101';

-- July 2024: AM (-) bills take back 8009 and 8031 amounts of sub-account 23; bills of sub-account 24 follow.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, AMSign, InputDate, `date`) VALUES
  (202401010060010, 'P', 'C', 'N', '10001', '205400095AA0101', 2000, 800, 1200, 1, 2, 0, 1, 'u5', '600010', '-', '2024-07-10 11:00:00', '2024-07-10'),
  (202401010060011, 'P', 'C', 'N', '10002', '205400095AA0101', 5000, 1600, 3400, 1, 2, 0, 1, 'u5', '600011', NULL, '2024-07-11 11:00:00', '2024-07-11'),
  (202401010060012, 'P', 'C', 'N', '10001', '800901101AA0101', 500, 0, 500, 1, 0, 0, 1, 'u5', '600012', '-', '2024-07-12 11:00:00', '2024-07-12'),
  (202401010060013, 'P', 'C', 'N', '10002', '800901101AA0101', 1200, 0, 1200, 1, 0, 0, 1, 'u5', '600013', NULL, '2024-07-13 11:00:00', '2024-07-13');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010060010, '23', 'S'), (202401010060011, '24', 'S'), (202401010060012, '23', 'S'), (202401010060013, '24', 'S');
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo) VALUES
  (202401010060010, '8009', '800901101AA0101', 500, 1, '23'), (202401010060010, '8031', '803100101AA0101', 300, 2, '23'),
  (202401010060011, '8009', '800901101AA0101', 1200, 1, '24'), (202401010060011, '8031', '803100101AA0101', 400, 2, '24');
