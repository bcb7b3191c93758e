-- Input desk: the pension bill types with their input forms, and tokens as the counter leaves them (status 1, not yet keyed).
INSERT INTO BillTypeMas (BillType, BillDesc, FormNo, Budget, FormCategory, InputUrl, BillNature, NATR) VALUES
  ('120000', 'Pension Bills', '52', 'Y', 1, '../Input/PensionBillInput.aspx', 'N', 'N'),
  ('041000', 'Other Pension Bills', '52', 'N', 1, '../Input/OtherBillInput.aspx', 'N', 'N');

INSERT IGNORE INTO BudSub (MHCODE, `DESC`, DESC1, DESC2, ADHD) VALUES
  ('207101101AA', 'Pensions and Other Retirement Benefits - Superannuation and Retirement Allowances', NULL, NULL, '01');

INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode) VALUES
  (202601010041001, '0101', '205400095AA0101', '10001', '100000', 45000, 10, 'u1', '', '0', 0, 1, NOW(), 'C'),
  (202601010041002, '0101', '220201101AA0105', '10002', '100000', 30000, 10, 'u1', '', '0', 0, 1, NOW(), 'C'),
  (202601010041003, '0101', '207101101AA0006', '10001', '120000', 12000, 10, 'u1', '', '0', 0, 1, NOW(), 'C'),
  (202601010041004, '0101', '207101101AA0006', '10001', '041000', 8000, 10, 'u1', '', '0', 0, 1, NOW(), 'C'),
  (202601010041005, '0101', '205400095AA0209', '10001', '110000', 5000, 10, 'u1', '', '0', 0, 1, NOW(), 'C');

-- A pay bill keyed by the input desk (P1-P4 as PayBillInputIns writes them), for verification.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010041006, '0101', '220201101AA0105', '10002', '100000', 26000, 10, 'u1', '', '0', 0, 1, NOW(), 'C', NOW());
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, InputDate) VALUES
  (202601010041006, 'P', 'C', 'N', '10002', '220201101AA', 28000, 2000, 26000, 2, 1, 0, 1, 'u5', NOW());
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES
  (202601010041006, '220201101AA0114', 22000, '1', 1),
  (202601010041006, '220201101AA0123', 6000, '1', 2);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, RSANo, OrderNo) VALUES
  (202601010041006, '220201101AA0105', '800901101AA0000', 2000, '01', 1);

-- Sub-accounts of the heads of account, used by the daily fix-ups of the input desk.
INSERT IGNORE INTO SAMHCode (SUBACCOUNT, MHCODE) VALUES ('411', '2054'), ('412', '2202'), ('413', '2071'), ('414', '8009');

-- A cheque and an other-pension payment entered today at the input desk (StoreRecordsinPTable), each under its own token.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, CVno, chequeno, InputDate, `date`) VALUES
  (202601010041010, 'Q', 'C', '10001', '205400095AA0503', 9000, 0, 9000, 0, 0, 0, '4101001', '4101001', NOW(), CURDATE()),
  (202601010041011, 'S', 'C', '10001', '207101101AA0006', 6000, 0, 6000, 0, 0, 0, '4101002', '4101002', NOW(), CURDATE());
-- A cheque entry of this month a year ago: its month is long closed.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, CVno, chequeno, InputDate, `date`) VALUES
  (202601010041012, 'Q', 'C', '10001', '205400095AA0503', 7000, 0, 7000, 0, 0, 0, '4101003', '4101003', NOW() - INTERVAL 1 YEAR, CURDATE() - INTERVAL 1 YEAR);
-- The office's accounts tallied to the first of last month (the Account Date of the control master), and cheque entries and
-- keyed pay bills of that day (41013, 41015) and of the last day of last month (41014, 41016).
UPDATE ControlMas SET AcctDate = DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '01/%m/%Y') WHERE TOCode = '0101';
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, CVno, chequeno, InputDate, `date`) VALUES
  (202601010041013, 'Q', 'C', '10001', '205400095AA0503', 7100, 0, 7100, 0, 0, 0, '4101004', '4101004',
    DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01 11:00:00'), DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01')),
  (202601010041014, 'Q', 'C', '10001', '205400095AA0503', 7200, 0, 7200, 0, 0, 0, '4101005', '4101005',
    LAST_DAY(CURDATE() - INTERVAL 1 MONTH) + INTERVAL 11 HOUR, LAST_DAY(CURDATE() - INTERVAL 1 MONTH));
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010041015, '0101', '220201101AA0105', '10002', '100000', 26000, 10, 'u1', '', '0', 0, 1,
    DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01 10:00:00'), 'C', DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01 11:00:00')),
  (202601010041016, '0101', '220201101AA0105', '10002', '100000', 26000, 10, 'u1', '', '0', 0, 1,
    LAST_DAY(CURDATE() - INTERVAL 1 MONTH) + INTERVAL 10 HOUR, 'C', LAST_DAY(CURDATE() - INTERVAL 1 MONTH) + INTERVAL 11 HOUR);
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, InputDate) VALUES
  (202601010041015, 'P', 'C', 'N', '10002', '220201101AA', 26000, 0, 26000, 1, 0, 0, 1, 'u5',
    DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01 11:00:00')),
  (202601010041016, 'P', 'C', 'N', '10002', '220201101AA', 26000, 0, 26000, 1, 0, 0, 1, 'u5',
    LAST_DAY(CURDATE() - INTERVAL 1 MONTH) + INTERVAL 11 HOUR);
-- A pay bill keyed in this month a year ago and left at the input stage: its month is long closed.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010041017, '0101', '220201101AA0105', '10002', '100000', 26000, 10, 'u1', '', '0', 0, 1, NOW() - INTERVAL 1 YEAR, 'C',
    NOW() - INTERVAL 1 YEAR);
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, InputDate) VALUES
  (202601010041017, 'P', 'C', 'N', '10002', '220201101AA', 26000, 0, 26000, 1, 0, 0, 1, 'u5', NOW() - INTERVAL 1 YEAR);

-- A pension bill and an other-pension bill whose break-up row is taken back with Edit and changed (ucontrols).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode) VALUES
  (202601010041083, '0101', '207101101AA0006', '10001', '120000', 12000, 10, 'u1', '', '0', 0, 1, NOW(), 'C'),
  (202601010041084, '0101', '207101101AA0006', '10001', '041000', 8000, 10, 'u1', '', '0', 0, 1, NOW(), 'C');
