-- Input desk daily reports: bills and challans keyed on 05/11/2026, as the input and receipt jobs and the day's fix-ups leave them.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, CVno, Remarks, SubAccountNo, InputDate) VALUES
  (202601010062001, 'P', 'C', 'N', '10001', '205400095AA', 50000, 5000, 45000, 2, 1, 1, 1, 'u5', '', '', '', '411', '2026-11-05 10:00:00'),
  (202601010062002, 'O', 'D', 'N', '10002', '220201101AA', 20000, 0, 20000, 1, 0, 0, 1, 'u5', '', '', '', '412', '2026-11-05 10:10:00'),
  (202601010062003, 'U', 'C', 'N', '10001', '007000800AA', 750, 0, 750, 1, 0, 0, 1, 'u5', '', '', 'M. Ravi', '', '2026-11-05 10:20:00'),
  (202601010062004, 'O', 'C', 'N', '32010', '844300103AA', 3000, 0, 3000, 1, 0, 0, 1, 'u5', '', 'SD61001', 'Refund of security deposit', '', '2026-11-05 10:30:00');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES
  (202601010062001, '205400095AA0114', 40000, '1', 1),
  (202601010062001, '205400095AA0123', 10000, '1', 2),
  (202601010062002, '220201101AA0310', 20000, '1', 1),
  (202601010062003, '007000800AA0001', 750, '1', 1),
  (202601010062004, '844300103AA0001', 3000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, RSANo, OrderNo) VALUES
  (202601010062001, '205400095AA0114', '800901101AA0000', 4800, '01', 1);
INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) VALUES
  (202601010062001, 'C', '205400095AA7720', 200, 1);
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, SubAccountNo, `date`, InputBy, CounterUserID, InputDate) VALUES
  (20260101000062001, '0101', 'R', 'C', 'N', '', '0041', 2000, 2000, 0, 1, 'K. Murugan', '', '2026-11-05', 'u19', 'u19', '2026-11-05 11:00:00'),
  (20260101000062002, '0101', 'R', 'C', 'N', '', '0070', 1500, 1500, 0, 1, 'District Court', '', '2026-11-05', 'u19', 'u19', '2026-11-05 11:05:00'),
  (20260101000062003, '0101', 'C', 'C', 'G', '10001', '2054', 300, 300, 0, 1, 'Treasury Officer', '', '2026-11-05', 'u19', 'u19', '2026-11-05 11:10:00');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES
  (20260101000062001, 1, '004100101AA0003', 2000, 'TN09 D 6201'),
  (20260101000062002, 1, '007000800AA0001', 1500, '');
INSERT INTO R4 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (20260101000062003, 1, '205400095AA7720', 300, 'pay recovery');
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, SubAccountNo, DepositNo, `date`, InputBy, CounterUserID, InputDate) VALUES
  (20260101000062004, '0101', 'R', 'C', 'N', '32010', '8443', 5000, 5000, 0, 1, 'ABC Contractors', '', 'SD62004', '2026-11-05', 'u19', 'u19', '2026-11-05 11:20:00');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (20260101000062004, 1, '844300103AA0001', 5000, 'Security deposit');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT, BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010062002, '0101', '220201101AA0310', '10002', '130000', 21000, 10, 'u1', '', '1', 0, 8, '2026-11-05 09:00:00', 'C', '2026-11-05 10:10:00');
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, SubAccountNo, `date`, InputBy, CounterUserID, InputDate) VALUES
  (20260101000062005, '0101', 'R', 'C', 'N', '', '0030', 10000, 9800, 200, 1, 'S. Lakshmi', '', '2026-11-05', 'u19', 'u19', '2026-11-05 11:30:00'),
  (20260101000062006, '0101', 'R', 'C', 'N', '', '0030', 4000, 3920, 80, 1, 'R. Kannan', '', '2026-11-06', 'u19', 'u19', '2026-11-06 11:30:00');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES
  (20260101000062005, 1, '003000102AA0001', 10000, ''), (20260101000062006, 1, '003000102AA0001', 4000, '');
INSERT INTO R3 (ChallanNo, SlNo, MHCode, DPCode, Amount) VALUES
  (20260101000062005, 1, '0030', '003000102AA0001', 200), (20260101000062006, 1, '0030', '003000102AA0001', 80);
-- October 2026: two receipts of head 0030 on two days, then one of 0041, for the chitta's group totals.
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, SubAccountNo, `date`, InputBy, CounterUserID, InputDate) VALUES
  (20260101000062007, '0101', 'R', 'C', 'N', '', '0030', 5000, 4900, 100, 1, 'P. Selvi', '', '2026-10-07', 'u19', 'u19', '2026-10-07 11:00:00'),
  (20260101000062008, '0101', 'R', 'C', 'N', '', '0030', 2500, 2450, 50, 1, 'K. Arul', '', '2026-10-08', 'u19', 'u19', '2026-10-08 11:00:00'),
  (20260101000062009, '0101', 'R', 'C', 'N', '', '0041', 600, 600, 0, 1, 'V. Mani', '', '2026-10-08', 'u19', 'u19', '2026-10-08 11:10:00');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES
  (20260101000062007, 1, '003000102AA0001', 5000, ''), (20260101000062008, 1, '003000102AA0001', 2500, ''), (20260101000062009, 1, '004100101AA0003', 600, '');
INSERT INTO R3 (ChallanNo, SlNo, MHCode, DPCode, Amount) VALUES
  (20260101000062007, 1, '0030', '003000102AA0001', 100), (20260101000062008, 1, '0030', '003000102AA0001', 50);
INSERT INTO ChequeInd (TokenNo, ChequeType, MemberNo, MemberName, Amount, DOCode, TOCode, ChequeNo, ChequeDate, ChequePrinted) VALUES
  (202601010062001, 'IND', 1, 'Treasury Officer, Chennai', 30000, '10001', '0101', '620001', '2026-11-05', 1),
  (202601010062001, 'IND', 2, 'Chennai Co-op Society', 15000, '10001', '0101', '620002', '2026-11-05', 1);
-- An input user of this module's own, whose password the change-password test changes.
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u62005', 'Input Reports', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 5, 'A', '0101');
-- 19/08/2026: two deposit bills of one DP code of head 8443, then one of head 8449, for the deposit report's subtotals and head totals.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, CVno, Remarks, SubAccountNo, InputDate) VALUES
  (202601010062011, 'O', 'C', 'N', '10001', '844300105AA', 1000, 0, 1000, 1, 0, 0, 1, 'u5', '', 'SD62011', 'Refund of security deposit', '', '2026-08-19 10:00:00'),
  (202601010062012, 'O', 'C', 'N', '10001', '844300105AA', 2000, 0, 2000, 1, 0, 0, 1, 'u5', '', 'SD62012', 'Refund of security deposit', '', '2026-08-19 10:10:00'),
  (202601010062013, 'O', 'C', 'N', '10001', '844900101AA', 700, 0, 700, 1, 0, 0, 1, 'u5', '', 'SD62013', 'Refund of deposit', '', '2026-08-19 10:20:00');
-- 20/08/2026: two deposit challans of head 8443, then two of head 8449, for the deposit receipt report's head totals.
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, SubAccountNo, DepositNo, `date`, InputBy, CounterUserID, InputDate) VALUES
  (20260101000062014, '0101', 'R', 'C', 'N', '', '8443', 1000, 1000, 0, 1, 'ABC Contractors', '', 'SD62014', '2026-08-20', 'u19', 'u19', '2026-08-20 11:00:00'),
  (20260101000062015, '0101', 'R', 'C', 'N', '', '8443', 2000, 2000, 0, 1, 'XYZ Builders', '', 'SD62015', '2026-08-20', 'u19', 'u19', '2026-08-20 11:10:00'),
  (20260101000062016, '0101', 'R', 'C', 'N', '', '8449', 300, 300, 0, 1, 'M. Ravi', '', 'SD62016', '2026-08-20', 'u19', 'u19', '2026-08-20 11:20:00'),
  (20260101000062017, '0101', 'R', 'C', 'N', '', '8449', 400, 400, 0, 1, 'S. Devi', '', 'SD62017', '2026-08-20', 'u19', 'u19', '2026-08-20 11:30:00');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES
  (20260101000062014, 1, '844300103AA0001', 1000, 'EMD'), (20260101000062015, 1, '844300103AA0001', 2000, 'EMD'),
  (20260101000062016, 1, '844900101AA0001', 300, 'Deposit'), (20260101000062017, 1, '844900101AA0001', 400, 'Deposit');
