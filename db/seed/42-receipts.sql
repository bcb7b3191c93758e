-- Receipts and bank: receipt heads, deposit types, and challans as the receipt desk leaves them.
INSERT INTO BudSub (MHCODE, `DESC`, DESC1, DESC2, ADHD) VALUES
  ('004100101AA', 'Taxes on Vehicles - Receipts under the State Motor Vehicles Taxation Acts', NULL, NULL, '01'),
  ('007000800AA', 'Other Administrative Services - Other Receipts - Fees', NULL, NULL, '01'),
  ('007000800AB', 'Other Administrative Services - Other Receipts - Fines', NULL, NULL, '01'),
  ('844300103AA', 'Civil Deposits - Security Deposits', NULL, NULL, '01');

-- Receipt major heads whose codes are chosen from a list (the 11 characters after the MH).
INSERT INTO RecDPCode (MHCode, DPCode) VALUES ('0070', '00800AA0000'), ('0070', '00800AB0002');

INSERT INTO DepositTypeMas (DepositType, Description) VALUES
  ('SD', 'Security Deposit'), ('EMD', 'Earnest Money Deposit'), ('CD', 'Court Deposit');

-- Stamp deduction codes (major head 0030) offered on a departmental receipt.
INSERT INTO StampDeduction (DPCode) VALUES ('003000102AA0002'), ('003000103AA0004');

-- Funds remitted by challan, with the DP code each is credited to.
INSERT INTO FundsCodeMas (Code, SACode, DPCode) VALUES
  ('GP', 'GPF Subscriptions', '800901101AA0000'), ('SP', 'SPF Subscriptions', '801100105AA0009');

-- Challans of 01/12/2026 as the receipt desk and the bank leave them: one not yet taken in by the bank, one cheque
-- taken in and not yet realized, one CR challan taken in as cash.
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, `date`,
  InputBy, CounterUserID, InputDate, AMDate, AMSign, ChallanDate, PaymentMode) VALUES
  (20260101000042001, '0101', 'R', 'C', 'N', '', '0041', 2000, 2000, 0, 1, 'M. Selvam', '2026-12-01', 'u19', 'u19', '2026-12-01 10:00:00', '', '', NULL, NULL),
  (20260101000042002, '0101', 'R', 'C', 'N', '', '0070', 750, 750, 0, 1, 'District Court', '2026-12-01', 'u19', 'u19', '2026-12-01 10:05:00', '', '', '2026-12-01', '2'),
  (20260101000042003, '0101', 'C', 'C', 'G', '10001', '2054', 400, 400, 0, 1, 'Treasury Officer', '2026-12-01', 'u19', 'u19', '2026-12-01 10:10:00', '', '', '2026-12-01', '0');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES
  (20260101000042001, 1, '004100101AA0003', 2000, 'TN09 C 4321'),
  (20260101000042002, 1, '007000800AB0002', 750, '');
INSERT INTO R4 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (20260101000042003, 1, '205400095AA7720', 400, 'pay recovery');

-- An other-receipts challan (nature O), which only accounts modification opens again.
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, SANo, SRCode,
  Remarks, `date`, InputBy, CounterUserID, InputDate) VALUES
  (20260101000042004, '0101', 'O', 'C', 'N', '10002', '8011', 1500, 1500, 0, 1, 'Govt. Hr. Sec. School', '02', '801100105AA0009',
  'SPF', '2025-06-30', 'u19', 'u19', '2025-06-30 10:15:00');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (20260101000042004, 1, '801100105AA0009', 1500, 'SPF');

-- Receipt types of the voucher receipts page.
INSERT INTO ReceiptTypeMas (ReceiptTypeCode, ReceiptType) VALUES ('01', 'Tax Receipts'), ('02', 'Non-Tax Receipts');

-- A book adjustment audited by Auditor3 (status 6), the last audit level, keyed and with its pass order: its auditor goes
-- to bill passing and then keys a challan at the receipt desk.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010050024, '0101', '205400095AA0209', '10001', '150000', 0, 10, 'u1', '', '0', 0, 6, '2026-12-01 10:24:00', 'C', '2026-12-01 11:00:00', '150100');
INSERT INTO AdjustmentBr (TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount, Type, UserTypeId, UserID) VALUES
  (202601010050024, 'Y', '205400095AA0101', '202601010050001', '01/12/2026', 0, 'A', 4, 'u4');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010050024, 'A', 'T', '10001', '205400095AA0209', 0, 0, 0, 0, 0, 0, 'u5', '2026-12-01 11:00:00');
INSERT INTO PassOrder (TokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy) VALUES
  (202601010050024, 'A', '2026-12-01 12:00:00', 0, 0, 0, 'u4');
